/*
 * Sets Cursor.Current to the given cursor and restores the earlier cursor when the garbage
 * collector finalizes the object.
 */
using System.Windows.Forms;

namespace Beldavia.RCM.Controls
{
    public class MouseCursor
    {
        /// <summary>
        /// Initialized before the constructor body runs, so it holds the cursor that was in use
        /// before the swap.
        /// </summary>
        Cursor current = Cursor.Current;
        public MouseCursor(Cursor cursor)
        {
            Cursor.Current = cursor;
        }
        ~MouseCursor()
        {
            Cursor.Current = current;
        }
    }
}
