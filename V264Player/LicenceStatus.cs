/*
 * Status values have no explicit numbers, so Valid is 0 and ValidSubscription 9; inserting a
 * member shifts later values.
 */
using V264Player.Properties;

namespace V264Player
{
    public enum LicenceStatus
    {
        Valid,
        Expired,
        Invalid,
        Missing,
        Unlicensed,
        Ok,
        Registered,
        Unlimited,
        ValidUpgrade,
        ValidSubscription
    }
}
