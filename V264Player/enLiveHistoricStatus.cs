/*
 * Three display states; live, 0, is the default value.
 */
namespace V264Player
{
    enum enLiveHistoricStatus
    {
        live,
        liveWithFilter,
        historic,
    }
}
