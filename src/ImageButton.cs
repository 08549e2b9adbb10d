/*
 * Lets a focusable PictureBox act as a form's accept or cancel button, raising Click when
 * PerformClick is called.
 */
using System;
using System.Windows.Forms;

namespace RestPad {
    public class ImageButton : PictureBox, IButtonControl {
        public ImageButton() {
            SetStyle(ControlStyles.Selectable, true);
        }

        public DialogResult DialogResult { get; set; }

        public void NotifyDefault(bool value) {
            // no-op
        }

        public void PerformClick() {
            OnClick(EventArgs.Empty);
        }
    }
}
