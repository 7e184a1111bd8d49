/*
 * Holds a PTZ control's capability flags, its auxiliaries and its preferred control as read-only
 * properties compared by value. The constructors chain down to the full one, defaulting to no
 * flags, no auxiliaries and the standard control. Equals and GetHashCode both cover all three
 * parts, and auxiliaries are matched element by element in order.
 */
using System;
using System.Collections.Generic;

namespace V264Player.Controls
{
    /// <summary>
    /// Collection of capabilities reported by a PtzControl
    /// </summary>
    public class PtzCapabilities
    {
        public PtzCapabilities()
            : this(PtzCapabilityFlags.None)
        {
        }

        public PtzCapabilities(PtzCapabilityFlags capabilityFlags)
            : this(capabilityFlags, null)
        {
        }

        public PtzCapabilities(PtzCapabilityFlags capabilityFlags, Auxiliary[] auxiliaries)
            : this(capabilityFlags, auxiliaries, PreferredPtzControl.Standard)
        {
        }

        public PtzCapabilities(PtzCapabilityFlags capabilityFlags, Auxiliary[] auxiliaries, PreferredPtzControl preferredControl)
        {
            this.CapabilityFlags = capabilityFlags;
            // A null array is stored as an empty one, so the loop in GetHashCode and the
            // comparison in Equals always have an array to work on.
            this.Auxiliaries = auxiliaries == null ? new Auxiliary[] { } : auxiliaries;
            this.PreferredControl = preferredControl;
        }

        /// <summary>
        /// The various capabilities supported by the PtzControl
        /// </summary>
        public PtzCapabilityFlags CapabilityFlags { get; private set; }

        /// <summary>
        /// Auxiliaries supported by a PtzControl
        /// </summary>
        public Auxiliary[] Auxiliaries { get; private set; }

        /// <summary>
        /// The preferred control to use to adjust PTZ values
        /// </summary>
        public PreferredPtzControl PreferredControl { get; private set; }

        public override bool Equals(object obj)
        {
            var other = obj as PtzCapabilities;
            if (other != null)
            {
                // The auxiliaries are compared only after the cheaper checks on control and flags
                // pass.
                if (other.PreferredControl == this.PreferredControl && other.CapabilityFlags.Equals(this.CapabilityFlags))
                {
                    return ArraysEqual(this.Auxiliaries, other.Auxiliaries);
                }
            }
            return false;
        }

        public override int GetHashCode()
        {
            // Each auxiliary is folded in with a multiply-by-31 step, so the hash depends on their
            // order, just as Equals does.
            int hash = this.CapabilityFlags.GetHashCode() ^ PreferredControl.GetHashCode();
            foreach (var aux in Auxiliaries)
                hash = unchecked(hash * 31 + EqualityComparer<Auxiliary>.Default.GetHashCode(aux));
            return hash;
        }

        /// <summary>
        /// Two arrays are equal when they are the same reference, or when they have equal length
        /// and every pair in the same position matches under the default comparer.
        /// </summary>
        private bool ArraysEqual<T>(T[] a1, T[] a2)
        {
            if (ReferenceEquals(a1, a2))
                return true;
            if (a1 == null || a2 == null)
                return false;
            if (a1.Length != a2.Length)
                return false;

            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < a1.Length; i++)
            {
                if (!comparer.Equals(a1[i], a2[i])) return false;
            }
            return true;
        }
    }
}
