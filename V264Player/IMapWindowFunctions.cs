/*
 * Events from a map window to its owner, each passing the FormMapMulti that raised it.
 */
namespace V264Player
{
    interface IMapWindowFunctions
    {
        void MapWindow_MapSettingsChange(FormMapMulti mapWindow);

        void MapWindow_Webpage_pin_clicked(FormMapMulti mapWindow, string id);

        void MapWindow_Webpage_popup_link_clicked(FormMapMulti mapWindow, string id);
    }
}
