/*
 * Button that paints its assigned background image while enabled and a grayed copy while disabled.
 * The setter builds and caches the gray copy once per new image, and OnEnabledChanged only swaps
 * which cached image the base control paints. The control owns and disposes only the gray copy.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZensaRio.Controls
{
    public class AutoBackgroundImageButton : Button
    {
        #region Fields

        /// <summary>
        /// Image the caller assigned; it is never disposed here, so the caller keeps ownership of
        /// it.
        /// </summary>
        private Image _backgroundImage;
        
        /// <summary>
        /// Gray copy built from _backgroundImage; owned by this control and released when replaced
        /// or on Dispose.
        /// </summary>
        private Image _disabledBackgroundImage;

        #endregion

        #region Properties

        public override Image BackgroundImage
        {
            get { return _backgroundImage; }
            set
            {
                // Reassigning the same reference skips the work, so the gray copy is not rebuilt.
                if (_backgroundImage != value)
                {
                    if (_disabledBackgroundImage != null)
                    {
                        _disabledBackgroundImage.Dispose();
                        _disabledBackgroundImage = null;
                    }

                    _disabledBackgroundImage = GetGrayscaleImage(value);

                    _backgroundImage = value;
                    // Writing base.BackgroundImage directly picks the image painted now, matching
                    // the current Enabled state.
                    base.BackgroundImage = Enabled ? _backgroundImage : _disabledBackgroundImage;
                    Invalidate();
                }
            }
        }

        #endregion

        #region Methods
        
        private Image GetGrayscaleImage(Image image)
        {
            Image result = null;

            // A null image gives a null copy, so clearing the background also clears the disabled
            // image.
            if (image != null)
            {
                // The clone gives a canvas with the same size; DrawImageDisabled then paints the
                // dimmed original over it.
                result = (Image)image.Clone();
                using (Graphics graphics = Graphics.FromImage(result))
                {
                    ControlPaint.DrawImageDisabled(graphics, image,
                    0, 0, Color.Transparent);
                }
            }

            return result;
        }

        protected override void OnEnabledChanged(System.EventArgs e)
        {
            // The swap happens before base.OnEnabledChanged, so EnabledChanged handlers already
            // see the matching image.
            base.BackgroundImage = Enabled ? _backgroundImage : _disabledBackgroundImage;
            base.OnEnabledChanged(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _disabledBackgroundImage != null)
            {
                _disabledBackgroundImage.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
