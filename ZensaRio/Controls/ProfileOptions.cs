/*
 * Holds five automatic-change settings for a profile as a value-like object. The two constructors
 * fill it from arguments or copy another instance. Setters are internal, so code outside this
 * assembly can only read the values. Equals and GetHashCode both use all five properties, so two
 * instances with the same settings count as equal.
 */
using System;

namespace ZensaRio.Controls
{
  public class ProfileOptions
  {
    #region Constructors

    public ProfileOptions(bool autoDecrease, bool autoChange, byte autoChangeIndex, int autoChangeSeconds,
                          bool autoChangeProgressive)
    {
      this.AutoDecrease = autoDecrease;
      this.AutoChange = autoChange;
      this.AutoChangeIndex = autoChangeIndex;
      this.AutoChangeSeconds = autoChangeSeconds;
      this.AutoChangeProgressive = autoChangeProgressive;
    }

    /// <summary>
    /// Copy constructor: null throws ArgumentNullException; otherwise every property is copied from
    /// the source.
    /// </summary>
    public ProfileOptions(ProfileOptions profileOptions)
    {
      if (profileOptions == null)
      {
        throw new ArgumentNullException();
      }

      this.AutoDecrease = profileOptions.AutoDecrease;
      this.AutoChange = profileOptions.AutoChange;
      this.AutoChangeIndex = profileOptions.AutoChangeIndex;
      this.AutoChangeSeconds = profileOptions.AutoChangeSeconds;
      this.AutoChangeProgressive = profileOptions.AutoChangeProgressive;
    }

    #endregion

    #region Properties

    public bool AutoDecrease { get; internal set; }

    public bool AutoChange { get; internal set; }

    public byte AutoChangeIndex { get; internal set; }

    public int AutoChangeSeconds { get; internal set; }

    public bool AutoChangeProgressive { get; internal set; }

    #endregion

    #region Methods

    /// <summary>
    /// Any object that is not a ProfileOptions, null included, gives false.
    /// </summary>
    public override bool Equals(object obj)
    {
      var options = obj as ProfileOptions;

      if (options != null)
      {
        return (options.AutoDecrease.Equals(this.AutoDecrease) && options.AutoChange.Equals(this.AutoChange) &&
                options.AutoChangeIndex.Equals(this.AutoChangeIndex) && options.AutoChangeSeconds.Equals(this.AutoChangeSeconds) &&
                options.AutoChangeProgressive.Equals(this.AutoChangeProgressive));
      }

      return false;
    }

    public override int GetHashCode()
    {
      // XOR of the five property hashes, so instances equal under Equals always hash alike; bool
      // hashes are 1 or 0, so AutoDecrease and AutoChange both true give the same result as both
      // false.
      return (this.AutoDecrease.GetHashCode() ^ this.AutoChange.GetHashCode() ^ this.AutoChangeIndex.GetHashCode() ^ this.AutoChangeSeconds.GetHashCode() ^ this.AutoChangeProgressive.GetHashCode());
    }

    #endregion
  }
}
