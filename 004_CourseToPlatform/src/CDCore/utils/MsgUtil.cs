/*
 * Shows text in a modal information box with only an OK button.
 */
using System;
using System.Windows.Forms;
namespace CDCore.utils
{
    public class MsgUtil
    {
        public static void ShowInfo(String text)
        {
            MessageBox.Show(text, "系统提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
