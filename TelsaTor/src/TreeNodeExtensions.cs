using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TelsaTor
{
    /// <summary>
    /// TreeNode.HideCheckBox: takes the check box off one node of a tree that shows check boxes
    /// (the clock tree's root and its punch count lines).
    /// </summary>
    public static class TreeNodeExtensions
    {
        private const int TVIF_STATE = 0x8;
        private const int TVIS_STATEIMAGEMASK = 0xF000;
        private const int TVM_SETITEM = 0x1100 + 63;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct TVITEM
        {
            public int mask;
            public IntPtr hItem;
            public int state;
            public int stateMask;
            public IntPtr pszText;
            public int cchTextMax;
            public int iImage;
            public int iSelectedImage;
            public int cChildren;
            public IntPtr lParam;
        }

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, ref TVITEM lParam);

        /// <summary>
        /// Sets the node's state image (its check box) to none. The node must be in a tree
        /// already. Only the Windows tree control has per-node state images; elsewhere the node
        /// keeps its check box.
        /// </summary>
        public static void HideCheckBox(this TreeNode node)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT || node.TreeView == null)
            {
                return;
            }
            TVITEM tvi = new TVITEM();
            tvi.hItem = node.Handle;
            tvi.mask = TVIF_STATE;
            tvi.stateMask = TVIS_STATEIMAGEMASK;
            tvi.state = 0;
            SendMessage(node.TreeView.Handle, TVM_SETITEM, IntPtr.Zero, ref tvi);
        }
    }
}
