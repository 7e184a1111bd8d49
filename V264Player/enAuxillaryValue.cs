/*
 * Three-state value in which none, 0, is also the default.
 */
namespace V264Player
{
    enum enAuxillaryValue
    {
        none,
        on,
        off
    }
}
