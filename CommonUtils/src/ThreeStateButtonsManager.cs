/*
 * Keeps at most one selected button among a fixed group of ThreeStateButtons. The constructor
 * subscribes to each button's BeforeSelect and AfterSelect events. BeforeSelect is forwarded to
 * BeforeSelectedButtonChanged with a ref abort flag that handlers may set. AfterSelect calls
 * SelectButton, which unchecks the others through the abstract SetCheckState, checks the new one,
 * stores it and raises SelectedButtonChanged. Subclasses decide what checking a button means.
 */
using System;
using System.Windows.Forms;

namespace CommonUtils {
    public abstract class ThreeStateButtonsManager {
        ThreeStateButton[] m_Buttons;

        /// <summary>
        /// Returns null when idx is past the end; a negative idx throws.
        /// </summary>
        public Control this[int idx] {
            get {
                if (m_Buttons == null || idx >= m_Buttons.Length) return null;
                return m_Buttons[idx];
            }
        }

        public delegate void BeforeSelectedButtonChangedDel(ref bool abort, Control beforeButton, Control afterButton);
        public event BeforeSelectedButtonChangedDel BeforeSelectedButtonChanged;
        public delegate void SelectedButtonChangedDel(Control button);
        public event SelectedButtonChangedDel SelectedButtonChanged;

        public Control GetButton(string tag) {
            foreach (Control ctrl in m_Buttons) {
                if (ctrl.Tag != null && ctrl.Tag is string && (string)ctrl.Tag == tag) {
                    return ctrl;
                }
            }
            return null;
        }
        public ThreeStateButtonsManager(ThreeStateButton[] buttons) {
            // A null or empty array is rejected, so m_Buttons is never null afterwards.
            if (buttons == null || buttons.Length == 0) throw new ArgumentNullException("Button collection cannot be empty");
            m_Buttons = buttons;
            foreach (ThreeStateButton btn in buttons) {
                btn.BeforeSelect += new ThreeStateButton.BeforeSelectDel(btn_BeforeSelect);
                btn.AfterSelect += new ThreeStateButton.AfterSelectDel(btn_AfterSelect);
            }
            m_SelectedButton = null;
        }

        /// <summary>
        /// A null button is ignored; clearing the selection goes only through SelectedButton =
        /// null.
        /// </summary>
        void btn_AfterSelect(ThreeStateButton btn) {
            if (btn != null) {
                SelectButton(btn);
            }
        }

        /// <summary>
        /// Handlers get the current selection, null if none, and the candidate button.
        /// </summary>
        void btn_BeforeSelect(ThreeStateButton btn, ref bool abort) {
            if (BeforeSelectedButtonChanged != null) {
                BeforeSelectedButtonChanged(ref abort, m_SelectedButton, btn);
            }
        }

        public abstract void SetCheckState(ThreeStateButton button, bool state);

        private ThreeStateButton m_SelectedButton;
        public ThreeStateButton SelectedButton {
            get { return m_SelectedButton; }
            // Goes through SelectButton, so SelectedButtonChanged fires but
            // BeforeSelectedButtonChanged does not.
            set { SelectButton(value); }
        }

        private void SelectButton(ThreeStateButton btn) {
            // Clears every button and raises the event with null, even when nothing was selected.
            if (btn == null) {
                foreach (ThreeStateButton lb in m_Buttons) {
                    SetCheckState(lb, false);
                }
                m_SelectedButton = null;
                if (SelectedButtonChanged != null) SelectedButtonChanged(null);
            }
            else {
                // Reselecting the current button changes nothing and raises no event.
                if (btn == m_SelectedButton) return;

                foreach (ThreeStateButton lb in m_Buttons) {
                    if (lb != btn) {
                        SetCheckState(lb, false);
                    }
                }
                SetCheckState(btn, true);
                m_SelectedButton = btn;
                if (SelectedButtonChanged != null) SelectedButtonChanged(btn);
            }
        }

        public void RefreshAll() {
            foreach (ThreeStateButton btn in m_Buttons) {
                btn.Invalidate();
            }
        }
    }
}
