/*
 * Sets visibility or the enabled state on any number of controls in one call, through params
 * arrays. Each method writes one property per item, so a call with no arguments does nothing and
 * the order of the items does not matter.
 */
using AEMobile.Android.GameFramework.UI.Control;
using AEMobile.Android.GameFramework;

namespace AngryChef.Helpers
{
    public static class ControlHelper
    {
        public static void ShowControl(params Control[] control)
        {
            foreach (Control item in control)
            {
                item.Visible = true;
            }
        }

        public static void HideControl(params Control[] control)
        {
            foreach (Control item in control)
            {
                item.Visible = false;
            }
        }

        /// <summary>
        /// Takes Button rather than Control, so only buttons can be enabled or disabled through
        /// these two methods.
        /// </summary>
        public static void Disabled(params Button[] button)
        {
            for (int i = 0; i < button.Length; i++)
            {
                button[i].Enabled = false;
            }
        }

        public static void Enabled(params Button[] button)
        {
            for (int i = 0; i < button.Length; i++)
            {
                button[i].Enabled = true;
            }
        }
    }
}
