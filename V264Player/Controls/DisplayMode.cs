using System.Xml.Serialization;

namespace V264Player.Controls
{
    /// <summary>
    /// Layout of a MultiVideoPanel. "xAB" and "GridAXB" are A columns by B rows. The other
    /// spellings used by the forms and settings are the same layouts; they are left out of XML
    /// settings so each layout is written by one name.
    /// </summary>
    public enum DisplayMode
    {
        Single = 0, GridOneXTwo, GridTwo, GridFour, GridThreeXTwo, GridNine, GridFourXThree, GridSixteen,
        LeftPane, Multi,
        [XmlIgnore] Display_1 = Single, [XmlIgnore] DisplayIndexOne = Single, [XmlIgnore] x1One = Single,
        [XmlIgnore] x1Two = GridOneXTwo, [XmlIgnore] Double = GridOneXTwo,
        [XmlIgnore] x2One = GridTwo, [XmlIgnore] Double2 = GridTwo,
        [XmlIgnore] x2Two = GridFour, [XmlIgnore] Display_2_2 = GridFour, [XmlIgnore] Quad = GridFour,
        [XmlIgnore] x3Two = GridThreeXTwo, [XmlIgnore] Six = GridThreeXTwo,
        [XmlIgnore] x3Three = GridNine, [XmlIgnore] Grid3x3 = GridNine, [XmlIgnore] Nine = GridNine,
        [XmlIgnore] x4Three = GridFourXThree, [XmlIgnore] GridTwelve = GridFourXThree,
        [XmlIgnore] Twelve = GridFourXThree, [XmlIgnore] _4x3Grid = GridFourXThree,
        [XmlIgnore] x4Four = GridSixteen, [XmlIgnore] Sixteen = GridSixteen,
    }
}
