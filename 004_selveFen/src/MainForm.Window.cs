/*
 * Manages which page fills contentPanel2, and gives the borderless main window its own title-bar
 * dragging, edge resizing, minimize and exit handling. The mouse handlers share the fields
 * isDragging2, hasMoved, currentState, dragStart, originalSize and cursorOrigin. Mouse-down picks
 * a move or resize mode, mouse-move applies it, and mouse-up clears it. On form closing, a value
 * from the application context is written back to a database table.
 */
namespace selveFen
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using App.Dialogs;

    /// <summary>
    /// Classe du Form Mère
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Suppression de l'affichage d'ancien Frm pour afficher le code du Menu Selectionné
        /// </summary>
        /// <param name="page">Code du Menu</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowPage(System.Windows.Forms.UserControl page)
        {
            // Becomes true only if the outgoing page is the settings page and it reports
            // Io_F5showcoms after BeforeClose.
            bool refreshView = false;
            // Tag holds the Name of the page currently shown, so requesting a page with the same
            // name keeps the existing instance and does nothing.
            if (contentPanel2.Tag != null && contentPanel2.Tag.ToString() == page.Name.ToString())
            {
                return;
            }

            // Only Controls[0] is treated as the outgoing page.
            if (contentPanel2.Controls.Count > 0)
            {
                Control current = contentPanel2.Controls[0];
                // The as cast yields null for any other page type, so only the settings page gets
                // the BeforeClose step.
                selveFen.From.FmSysSet.FmSysSet settingsPage = current as selveFen.From.FmSysSet.FmSysSet;
                if (settingsPage != null)
                {
                    settingsPage.BeforeClose(); // 离开设置页时保存，并得知报表页是否需要刷新
                    refreshView = settingsPage.Io_F5showcoms;
                }

                // The old page is detached from the panel first and then disposed, so its
                // resources are released before the new page is added.
                contentPanel2.Controls.Remove(current);
                current.Dispose();
            }

            // contentView is repainted before the new page appears, and only when the settings
            // page asked for it.
            if (refreshView)
            {
                contentView.Refresh();
            }

            contentPanel2.Controls.Add(page);
            // Storing the name in Tag is what the same-page check at the top of this method and of
            // ReplaceContent relies on.
            contentPanel2.Tag = page.Name;
            page.Show();
        }


        /// <summary>
        /// Remplace le Frm affiché par le nouveau Form Control
        /// Dock Fill pour emplir nouveau Forme Control
        /// </summary>
        /// <param name="page">Form Sous  menu</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ReplaceContent(System.Windows.Forms.UserControl page)
        {
            // A null page leaves the current content untouched.
            if (page == null)
            {
                return;
            }

            if (contentPanel2.Tag != null && contentPanel2.Tag.ToString() == page.Name.ToString())
            {
                return;
            }

            // Only the first child is detached here. No BeforeClose or Dispose step runs, unlike
            // ShowPage.
            if (contentPanel2.Controls.Count > 0)
            {
                contentPanel2.Controls.RemoveAt(0);
            }

            // Dock Fill makes the page follow the panel's size.
            page.Dock = DockStyle.Fill;
            contentPanel2.Controls.Add(page);
            contentPanel2.Tag = page.Name;
            page.Show();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a drag or resize. Other buttons leave all state
            // unchanged.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // The sender may be a child control. The pointer and the header rectangle are
            // therefore both converted through screen coordinates into this form's client space
            // before they are compared.
            Control source = (Control)sender;
            Point point = this.PointToClient(source.PointToScreen(e.Location));
            Rectangle header = this.RectangleToClient(contentPanel.RectangleToScreen(contentPanel.ClientRectangle));
            // A press inside contentPanel acts as a title bar and starts a move instead of a
            // resize.
            if (header.Contains(point))
            {
                // An expanded window is first restored to the saved bounds and its toggle icon is
                // swapped. The cursor is then centred on contentPanel, shifted by leftPanel's
                // width. Example: contentPanel at (0,0), 400×40, with leftPanel 200 wide, puts the
                // cursor at client (400,20).
                if (isExpanded)
                {
                    SetBounds(bounds.X, bounds.Y, bounds.Width, bounds.Height);
                    isExpanded = false;
                    toggleButton.Image = smallIcons.Images[1];
                    Point location = contentPanel.Location;
                    int x = location.X + contentPanel.Width / 2 + leftPanel.Width;
                    location = contentPanel.Location;
                    int y = location.Y + contentPanel.Height / 2;
                    Cursor.Position = PointToScreen(new Point(x, y));
                }

                // dragStart is read after any cursor jump, so MoveWindow measures from the
                // pointer's new position.
                isDragging2 = true;
                dragStart = PointToClient(MousePosition);
                return;
            }

            UpdatePointerMode(point);
            if (currentState == PointerMode.None)
            {
                return;
            }

            // hasMoved marks a resize in progress. originalSize and cursorOrigin are the baseline
            // that ResizeWindow measures from.
            hasMoved = true;
            originalSize = Size;
            cursorOrigin = MousePosition;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleMouseMove(object sender, MouseEventArgs e)
        {
            Control source = (Control)sender;
            Point point = PointToClient(source.PointToScreen(e.Location));
            // A drag takes precedence over a resize. While either is active, the cursor shape is
            // not recalculated.
            if (isDragging2)
            {
                MoveWindow(point);
                return;
            }

            if (hasMoved)
            {
                ResizeWindow();
                return;
            }

            // When idle, the pointer only updates the mode and cursor shape as hover feedback.
            Point position = this.PointToClient(source.PointToScreen(e.Location));
            UpdatePointerMode(position);
            ApplyPointerCursor();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleMouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the button ends both a drag and a resize, and resets the mode and cursor.
            isDragging2 = false;
            hasMoved = false;
            currentState = PointerMode.None;
            this.Cursor = Cursors.Default;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleSizeChanged(object sender, EventArgs e)
        {
            // During a drag or resize the resize cursor is kept. Any other size change resets it.
            if (isDragging2 || hasMoved)
            {
                return;
            }

            currentState = PointerMode.None;
            this.Cursor = Cursors.Default;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MoveWindow(Point point)
        {
            // dragStart stays fixed in client coordinates, so each move adds only the new offset.
            // Example: with dragStart (50,10) and the pointer at client (55,12), the form shifts
            // by (5,2) and the pointer is back at client (50,10).
            int offsetX = point.X - dragStart.X;
            int offsetY = point.Y - dragStart.Y;
            this.Location = new Point(this.Location.X + offsetX, this.Location.Y + offsetY);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void UpdatePointerMode(Point point)
        {
            // Edge zones are the last 10 pixels of the width and height. Example: Width 800 makes
            // X from 790 to 800 the right edge. The corner is tested first so it is not reported
            // as Right or Lower alone.
            int width = this.Width;
            int height = this.Height;
            bool onRight = point.X >= width - 10 && point.X <= width;
            bool onLower = point.Y >= height - 10 && point.Y <= height;
            if (onRight && onLower)
            {
                currentState = PointerMode.LowerAndRight;
            }
            else if (onRight)
            {
                currentState = PointerMode.Right;
            }
            else if (onLower)
            {
                currentState = PointerMode.Lower;
            }
            else
            {
                currentState = PointerMode.None;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyPointerCursor()
        {
            switch (currentState)
            {
                case PointerMode.LowerAndRight:
                    this.Cursor = Cursors.SizeNWSE;
                    break;
                case PointerMode.Right:
                    this.Cursor = Cursors.SizeWE;
                    break;
                case PointerMode.Lower:
                    this.Cursor = Cursors.SizeNS;
                    break;
                default:
                    this.Cursor = Cursors.Default;
                    break;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ResizeWindow()
        {
            // Both points are screen coordinates, so the offset is the total movement since the
            // press. It is applied to the size at the press, not added up event by event.
            Point position = MousePosition;
            int offsetX = position.X - cursorOrigin.X;
            int offsetY = position.Y - cursorOrigin.Y;
            // The window is held to at least 600×340. Example: width 800 dragged 300 left gives
            // 500, which is clamped to 600. Both values are computed, but only the axis for the
            // current mode is applied.
            int width = Math.Max(600, originalSize.Width + offsetX);
            int height = Math.Max(340, originalSize.Height + offsetY);
            switch (currentState)
            {
                case PointerMode.Right:
                    this.Width = width;
                    break;
                case PointerMode.Lower:
                    this.Height = height;
                    break;
                case PointerMode.LowerAndRight:
                    this.Size = new Size(width, height);
                    break;
            }

            // The page and the panel are repainted right after the size change.
            if (contentPanel2.Controls.Count > 0)
            {
                contentPanel2.Controls[0].Refresh();
                contentPanel2.Refresh();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HandleMinimize(object sender, EventArgs e)
        {
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ConfirmExit(object sender, EventArgs e)
        {
            // The application exits only when the dialog result equals DialogResult.OK; any other
            // result returns and the application keeps running.
            if (MessageDialog.ShowMessage("button.B_export_add_2.Text", (int)MessageBoxButtons.YesNo | (int)MessageBoxIcon.Question, "Please confirm title") != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            // SynchronizeDatabase completes before Application.Exit begins closing forms.
            SynchronizeDatabase();
            Application.Exit();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveSettingsOnClose(object sender, FormClosingEventArgs e)
        {
            // Any exception is swallowed, so a failed save never interrupts closing.
            try
            {
                selveFen.Helpers.AppContext context = selveFen.Helpers.AppContext.Instance;
                if (context == null)
                {
                    return;
                }

                // The context's ToString() result is the value stored. A null context, an empty
                // value or a null csql skips the update.
                string value = context.ToString();
                string machineCode = context.MachineCode;
                if (String.IsNullOrEmpty(value))
                {
                    return;
                }

                DbLikeSQLite.DblikeSql database = context.csql;
                if (database == null)
                {
                    return;
                }

                // Overwrites Value in the IWTV_version row for Category TEST and Entry NETPATH
                // whose current Value equals the machine code. If no row matches, nothing changes.
                database.Edit("UPDATE IWTV_version SET Value=" + "'" +
                                           EscapeSql(value) + "'" +
                                           " WHERE Category ='TEST' and Entry ='NETPATH'" +
                                           " and Value = '" + EscapeSql(machineCode) + "'"
                                       );
            }
            catch
            { }
        }

        private static string EscapeSql(string text)
        {
            // Doubles every single quote so the text fits inside a single-quoted SQL literal, for
            // example it's becomes it''s. A null input returns null.
            return text == null ? null : text.Replace("'", "''");
        }
    }
}
