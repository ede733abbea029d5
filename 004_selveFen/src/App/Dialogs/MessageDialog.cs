/*
 * Shows a borderless, draggable message box whose icon and buttons are chosen from one packed
 * style integer. ShowMessage splits the style into a button set and an icon, builds the form and
 * shows it modally. The constructor builds the controls, then fills in the title, message, icon
 * image and button captions. The OK and Cancel handlers set DialogResult and close the form, and
 * the mouse handlers on the main panel let the user drag the window. The static helpers below the
 * layout code each cast an object argument to a WinForms type and set or read one property.
 */
namespace App.Dialogs
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    internal partial class MessageDialog : Form
    {
        /// <summary>
        /// Cursor position inside the panel at the moment the left button went down, kept for the
        /// whole drag so the window moves with the cursor instead of jumping its corner to it.
        /// </summary>
        private System.Drawing.Point dragOffset;
        /// <summary>
        /// Set only by a left-button press on the panel and cleared by any button release, so
        /// MouseMove moves the form only during a left-button drag.
        /// </summary>
        private bool isDragging;
        /// <summary>
        /// Owns imageList, which is created with this container, so disposing the container in
        /// Dispose also releases the icon images.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Panel iconPanel;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Label messageLabel;

        /// <summary>
        /// The low four bits of style pick the buttons and bits four to seven pick the icon, so the
        /// two can be OR-ed together. For example, style 49 (0x31) gives buttons value 1 and icon
        /// value 48. The call blocks until the dialog closes and returns OK or Cancel; the using
        /// block disposes the form after ShowDialog returns.
        /// </summary>
        public static DialogResult ShowMessage(string message, int style = 0, string title = "提示")
        {
            MessageButtons buttons = (MessageButtons)(style & 15);
            MessageIcon icon = (MessageIcon)(style & 240);
            using (MessageDialog dialog = new MessageDialog(message, buttons, icon, title))
            {
                return ShowDialogForm(dialog);
            }
        }

        /// <summary>
        /// 构造器
        /// </summary>
        /// <param name="message">信息</param>
        /// <param name="buttons">按钮显示样式</param>
        /// <param name="icon">图标样式</param>
        /// <param name="title">标题</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private MessageDialog(string message, MessageButtons buttons, MessageIcon icon, string title)
        {
            EnableVisualStyles();
            ConstructorHook(this);
            // InitializeComponent creates every control, so it must run before any SetText or
            // image call; the next two lines then overwrite the placeholder title and message
            // texts it sets.
            InitializeComponent();
            SetText(titleLabel, title);
            SetText(messageLabel, message);

            // Icon values above 32 are matched against Warning, Information and Success, and the
            // rest against Error and Question. Any value that matches none of these hides the icon
            // panel. The image indices 0 to 4 follow the order of the key names assigned to
            // imageList in InitializeComponent.
            if ((int)icon > 32)
            {
                if (icon == MessageIcon.Warning)
                {
                    SetBackgroundImage(iconPanel, GetImageAt(imageList.Images, 2));
                }
                else if (icon == MessageIcon.Information)
                {
                    iconPanel.BackgroundImage = (System.Drawing.Image)GetImageAt(GetImages(imageList), 4);
                }
                else if (icon == MessageIcon.Success)
                {
                    SetBackgroundImage(iconPanel, GetImageAt(GetImages(imageList), 0));
                }
                else
                {
                    SetVisible(iconPanel, false);
                }
            }
            else if (icon == MessageIcon.Error)
            {
                iconPanel.BackgroundImage = (System.Drawing.Image)GetImageAt(GetImages(imageList), 1);
            }
            else if (icon == MessageIcon.Question)
            {
                SetBackgroundImage(iconPanel, GetImageAt(imageList.Images, 3));
            }
            else
            {
                SetVisible(iconPanel, false);
            }

            // OK moves the OK button to the Cancel button's spot at (528, 191) and hides Cancel,
            // so the single button sits at the right edge. OKCancel and YesNo only change
            // captions. Any other value keeps the designer captions. Whatever the captions say,
            // the dialog returns only OK or Cancel.
            switch (buttons)
            {
                case MessageButtons.OK:
                    SetText(okButton, LookupText(13294));
                    SetLocation(okButton, new System.Drawing.Point(528, 191));
                    SetVisible(cancelButton, false);
                    break;
                case MessageButtons.OKCancel:
                    SetText(okButton, LookupText(13294));
                    SetText(cancelButton, LookupText(13272));
                    break;
                case MessageButtons.YesNo:
                    SetText(okButton, LookupText(44160));
                    SetText(cancelButton, LookupText(45294));
                    break;
            }
        }

        /// <summary>
        /// Setting DialogResult before Close makes ShowDialog in ShowDialogForm return OK.
        /// </summary>
        private void OkButton_Click(object sender, EventArgs e)
        {
            SetDialogResult(this, System.Windows.Forms.DialogResult.OK);
            Close();
        }

        /// <summary>
        /// Also wired to closeButton, so the corner close button returns Cancel just like the
        /// Cancel button.
        /// </summary>
        private void CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            CloseForm(this);
        }

        private void MainPanel_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left-button press starts a drag; other buttons leave the existing drag state
            // unchanged.
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            isDragging = true;
            dragOffset = new System.Drawing.Point(GetMouseX(e), GetMouseY(e));
        }

        private void MainPanel_MouseMove(object sender, MouseEventArgs e)
        {
            if (!isDragging)
            {
                return;
            }

            // The panel is docked to fill the form at (0, 0) and the form has no border, so panel
            // coordinates equal the form's client coordinates. Converting them to screen
            // coordinates and subtracting dragOffset gives the new window origin. For example, a
            // press at (100, 20), with the form at screen (500, 300), followed by a move to (110,
            // 25) gives (610, 325) - (100, 20) = (510, 305).
            System.Drawing.Point location = ToScreenPoint(this, new System.Drawing.Point(e.X, GetMouseY(e)));
            location.Offset(-dragOffset.X, -dragOffset.Y);
            SetFormLocation(this, location);
        }

        private void MainPanel_MouseUp(object sender, MouseEventArgs e)
        {
            isDragging = false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only when disposing explicitly; the finalizer path
            // skips them.
            if (disposing && components != null)
            {
                DisposeObject(components);
            }

            base.Dispose(disposing);
        }
        #region 界面处理

        /// <summary>
        /// Layout is suspended on the panel and the form while every property is set, then resumed
        /// at the end so the layout runs once. The panel's size and the form's client size are both
        /// 728×281. The window has no border and opens centered on the screen. The five image keys
        /// must stay in the order the constructor indexes them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(GetTypeFromHandle(ModuleResolution.TokenResolver.GetTypeHandleFromToken(33554489)));
            mainPanel = new System.Windows.Forms.Panel();
            messageLabel = new System.Windows.Forms.Label();
            iconPanel = new System.Windows.Forms.Panel();
            cancelButton = new System.Windows.Forms.Button();
            okButton = new System.Windows.Forms.Button();
            titleLabel = new System.Windows.Forms.Label();
            closeButton = new System.Windows.Forms.Button();
            imageList = new System.Windows.Forms.ImageList(components);
            SuspendPanelLayout(mainPanel);
            SuspendFormLayout(this);

            SetBackColor(mainPanel, GetWhite());
            SetBorderStyle(mainPanel, System.Windows.Forms.BorderStyle.FixedSingle);
            AddControl(GetControls(mainPanel), messageLabel);
            AddControl(GetControls(mainPanel), iconPanel);
            AddControl(GetControls(mainPanel), cancelButton);
            AddControl(GetControls(mainPanel), okButton);
            AddControl(GetControls(mainPanel), titleLabel);
            ((System.Windows.Forms.Control.ControlCollection)GetControls(mainPanel)).Add(closeButton);
            SetDock(mainPanel, System.Windows.Forms.DockStyle.Fill);
            SetLocation(mainPanel, new System.Drawing.Point(0, 0));
            SetName(mainPanel, LookupText(1218));
            mainPanel.Size = new System.Drawing.Size(728, 281);
            SetTabIndex(mainPanel, 4);
            mainPanel.MouseDown += new System.Windows.Forms.MouseEventHandler(MainPanel_MouseDown);
            AddMouseMoveHandler(mainPanel, new System.Windows.Forms.MouseEventHandler(MainPanel_MouseMove));
            AddMouseUpHandler(mainPanel, new System.Windows.Forms.MouseEventHandler(MainPanel_MouseUp));

            SetFont(messageLabel, new System.Drawing.Font((string)LookupText(1250), 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134))));
            SetForeColor(messageLabel, MakeColor(44, 62, 80));
            SetLocation(messageLabel, new System.Drawing.Point(29, 81));
            SetName(messageLabel, LookupText(52684));
            messageLabel.Size = new System.Drawing.Size(669, 91);
            SetTabIndex(messageLabel, 7);
            SetText(messageLabel, LookupText(52712));

            SetBackgroundImage(iconPanel, GetResourceObject(resources, LookupText(52726)));
            SetBackgroundImageLayout(iconPanel, System.Windows.Forms.ImageLayout.Center);
            iconPanel.Location = new System.Drawing.Point(26, 29);
            iconPanel.Name = (string)LookupText(52786);
            SetSize(iconPanel, new System.Drawing.Size(42, 42));
            SetTabIndex(iconPanel, 6);

            SetAnchor(cancelButton, System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            SetBackColor(cancelButton, GetWhiteSmoke());
            SetBorderColor(cancelButton.FlatAppearance, MakeColor(52, 73, 94));
            SetFlatStyle(cancelButton, System.Windows.Forms.FlatStyle.Flat);
            SetFont(cancelButton, new System.Drawing.Font((string)LookupText(1250), 11F));
            SetForeColor(cancelButton, MakeColor(44, 62, 80));
            SetLocation(cancelButton, new System.Drawing.Point(528, 191));
            cancelButton.Name = (string)LookupText(13258);
            SetSize(cancelButton, new System.Drawing.Size(170, 65));
            SetTabIndex(cancelButton, 5);
            SetText(cancelButton, LookupText(13272));
            SetUseVisualStyleBackColor(cancelButton, false);
            AddClickHandler(cancelButton, new System.EventHandler(CancelButton_Click));

            SetAnchor(okButton, System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            SetBackColor(okButton, MakeColor(52, 73, 94));
            SetBorderSize(GetFlatAppearance(okButton), 0);
            SetFlatStyle(okButton, System.Windows.Forms.FlatStyle.Flat);
            SetFont(okButton, new System.Drawing.Font((string)LookupText(1250), 11F));
            SetForeColor(okButton, GetWhite());
            SetLocation(okButton, new System.Drawing.Point(339, 191));
            SetName(okButton, LookupText(13280));
            okButton.Size = new System.Drawing.Size(170, 65);
            SetTabIndex(okButton, 5);
            SetText(okButton, LookupText(13294));
            SetUseVisualStyleBackColor(okButton, false);
            AddClickHandler(okButton, new System.EventHandler(OkButton_Click));

            SetAutoSize(titleLabel, true);
            SetFont(titleLabel, new System.Drawing.Font(StringTable.StringTable.Get(1250), 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134))));
            SetForeColor(titleLabel, MakeColor(44, 62, 80));
            SetLocation(titleLabel, new System.Drawing.Point(71, 29));
            SetName(titleLabel, LookupText(52814));
            SetSize(titleLabel, new System.Drawing.Size(82, 42));
            SetTabIndex(titleLabel, 0);
            SetText(titleLabel, LookupText(52838));

            SetAnchor(closeButton, System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            SetBackColor(closeButton, GetTransparent());
            SetBorderSize(closeButton.FlatAppearance, 0);
            SetFlatStyle(closeButton, System.Windows.Forms.FlatStyle.Flat);
            SetForeColor(closeButton, System.Drawing.Color.FromArgb(44, 62, 80));
            SetImage(closeButton, (System.Drawing.Image)resources.GetObject((string)LookupText(5282)));
            SetLocation(closeButton, new System.Drawing.Point(666, 29));
            SetName(closeButton, LookupText(1736));
            closeButton.Size = new System.Drawing.Size(32, 32);
            SetTabIndex(closeButton, 2);
            SetUseVisualStyleBackColor(closeButton, false);
            AddClickHandler(closeButton, new System.EventHandler(CancelButton_Click));

            SetImageStream(imageList, (System.Windows.Forms.ImageListStreamer)GetResourceObject(resources, LookupText(3358)));
            SetTransparentColor(imageList, GetTransparent());
            SetImageKey(GetImages(imageList), 0, LookupText(52846));
            SetImageKey(GetImages(imageList), 1, LookupText(52862));
            SetImageKey(GetImages(imageList), 2, LookupText(52878));
            SetImageKey(GetImages(imageList), 3, LookupText(52894));
            SetImageKey(GetImages(imageList), 4, LookupText(52910));

            SetAutoScaleDimensions(this, new System.Drawing.SizeF(9F, 18F));
            SetAutoScaleMode(this, System.Windows.Forms.AutoScaleMode.Font);
            SetClientSize(this, new System.Drawing.Size(728, 281));
            AddControl(this.Controls, mainPanel);
            SetFormBorderStyle(this, System.Windows.Forms.FormBorderStyle.None);
            SetControlName(this, LookupText(52926));
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            ResumeControlLayout(mainPanel, false);
            PerformControlLayout(mainPanel);
            ResumeFormLayout(this, false);
        }
        #endregion

        /// <summary>
        /// The helpers from here to the end each cast their object arguments to the stated WinForms
        /// or drawing type and then forward a single call or property access. Passing an object of
        /// another type throws InvalidCastException at the cast.
        /// </summary>
        internal static System.Windows.Forms.DialogResult ShowDialogForm(object form) => ((System.Windows.Forms.Form)form).ShowDialog();

        internal static void DisposeObject(object target) => ((System.IDisposable)target).Dispose();

        internal static void EnableVisualStyles() => Bootstrap.Bootstrapper.Initialize();

        /// <summary>
        /// LookupText returns object, so every text value is cast to string at this point.
        /// </summary>
        internal static void SetText(object control, object text) => ((System.Windows.Forms.Control)control).Text = (string)text;

        internal static object GetImages(object imageList) => ((System.Windows.Forms.ImageList)imageList).Images;

        /// <summary>
        /// The index must be below the number of images loaded from the resource stream, or the
        /// collection indexer throws.
        /// </summary>
        internal static object GetImageAt(object images, int index) => ((System.Windows.Forms.ImageList.ImageCollection)images)[index];

        internal static void SetBackgroundImage(object control, object image) => ((System.Windows.Forms.Control)control).BackgroundImage = (System.Drawing.Image)image;

        internal static void SetVisible(object control, bool visible) => ((System.Windows.Forms.Control)control).Visible = visible;

        /// <summary>
        /// Strings, including control names, captions and the font family, come from
        /// StringTable.Get by integer index rather than from literals in this file.
        /// </summary>
        internal static object LookupText(int index) => StringTable.StringTable.Get(index);

        internal static void SetLocation(object control, System.Drawing.Point location) => ((System.Windows.Forms.Control)control).Location = location;

        internal static void SetDialogResult(object form, DialogResult result) => ((System.Windows.Forms.Form)form).DialogResult = result;

        internal static void CloseForm(object form) => ((System.Windows.Forms.Form)form).Close();

        internal static int GetMouseX(object e) => ((System.Windows.Forms.MouseEventArgs)e).X;

        internal static int GetMouseY(object e) => ((System.Windows.Forms.MouseEventArgs)e).Y;

        /// <summary>
        /// Called on the form, not the panel; this works only because the panel sits at the form's
        /// client origin.
        /// </summary>
        internal static System.Drawing.Point ToScreenPoint(object control, System.Drawing.Point point) => ((System.Windows.Forms.Control)control).PointToScreen(point);

        internal static void SetFormLocation(object form, System.Drawing.Point location) => ((System.Windows.Forms.Form)form).Location = location;

        internal static Type GetTypeFromHandle(RuntimeTypeHandle handle) => Type.GetTypeFromHandle(handle);

        internal static void SuspendPanelLayout(object control) => ((System.Windows.Forms.Control)control).SuspendLayout();

        internal static void SuspendFormLayout(object control) => ((System.Windows.Forms.Control)control).SuspendLayout();

        internal static Color GetWhite() => System.Drawing.Color.White;

        internal static void SetBackColor(object control, Color color) => ((System.Windows.Forms.Control)control).BackColor = color;

        internal static void SetBorderStyle(object panel, System.Windows.Forms.BorderStyle style) => ((System.Windows.Forms.Panel)panel).BorderStyle = style;

        internal static object GetControls(object control) => ((System.Windows.Forms.Control)control).Controls;

        /// <summary>
        /// Controls are added to the panel before it is docked, and the panel is added to the form
        /// last, inside the suspended layout.
        /// </summary>
        internal static void AddControl(object controls, object control) => ((System.Windows.Forms.Control.ControlCollection)controls).Add((Control)control);

        internal static void SetDock(object control, System.Windows.Forms.DockStyle dock) => ((System.Windows.Forms.Control)control).Dock = dock;

        internal static void SetName(object control, object name) => ((System.Windows.Forms.Control)control).Name = (string)name;

        internal static void SetTabIndex(object control, int tabIndex) => ((System.Windows.Forms.Control)control).TabIndex = tabIndex;

        internal static void AddMouseMoveHandler(object control, object handler) => ((System.Windows.Forms.Control)control).MouseMove += (System.Windows.Forms.MouseEventHandler)handler;

        internal static void AddMouseUpHandler(object control, object handler) => ((System.Windows.Forms.Control)control).MouseUp += (System.Windows.Forms.MouseEventHandler)handler;

        internal static void SetFont(object control, object font) => ((System.Windows.Forms.Control)control).Font = (System.Drawing.Font)font;

        internal static System.Drawing.Color MakeColor(int red, int green, int blue) => System.Drawing.Color.FromArgb(red, green, blue);

        internal static void SetForeColor(object control, Color color) => ((System.Windows.Forms.Control)control).ForeColor = color;

        /// <summary>
        /// Returns null when the resource manager has no object with that name; callers cast the
        /// result directly.
        /// </summary>
        internal static object GetResourceObject(object resources, object name) => ((System.Resources.ResourceManager)resources).GetObject((string)name);

        internal static void SetBackgroundImageLayout(object control, System.Windows.Forms.ImageLayout layout) => ((System.Windows.Forms.Control)control).BackgroundImageLayout = layout;

        internal static void SetSize(object control, System.Drawing.Size size) => ((System.Windows.Forms.Control)control).Size = size;

        internal static void SetAnchor(object control, System.Windows.Forms.AnchorStyles anchor) => ((System.Windows.Forms.Control)control).Anchor = anchor;

        internal static Color GetWhiteSmoke() => System.Drawing.Color.WhiteSmoke;

        internal static void SetBorderColor(object appearance, Color color) => ((System.Windows.Forms.FlatButtonAppearance)appearance).BorderColor = color;

        internal static void SetFlatStyle(object button, System.Windows.Forms.FlatStyle style) => ((System.Windows.Forms.ButtonBase)button).FlatStyle = style;

        internal static void SetUseVisualStyleBackColor(object button, bool value) => ((System.Windows.Forms.ButtonBase)button).UseVisualStyleBackColor = value;

        internal static void AddClickHandler(object control, object handler) => ((System.Windows.Forms.Control)control).Click += (System.EventHandler)handler;

        internal static object GetFlatAppearance(object button) => ((System.Windows.Forms.ButtonBase)button).FlatAppearance;

        internal static void SetBorderSize(object appearance, int size) => ((System.Windows.Forms.FlatButtonAppearance)appearance).BorderSize = size;

        internal static void SetAutoSize(object control, bool value) => ((System.Windows.Forms.Control)control).AutoSize = value;

        internal static Color GetTransparent() => System.Drawing.Color.Transparent;

        internal static void SetImage(object button, object image) => ((System.Windows.Forms.ButtonBase)button).Image = (System.Drawing.Image)image;

        internal static void SetImageStream(object imageList, object stream) => ((System.Windows.Forms.ImageList)imageList).ImageStream = (System.Windows.Forms.ImageListStreamer)stream;

        internal static void SetTransparentColor(object imageList, Color color) => ((System.Windows.Forms.ImageList)imageList).TransparentColor = color;

        /// <summary>
        /// Gives each loaded image a key name by position, so the number of images in the stream
        /// must cover indices 0 to 4.
        /// </summary>
        internal static void SetImageKey(object images, int index, object key) => ((System.Windows.Forms.ImageList.ImageCollection)images).SetKeyName(index, (string)key);

        internal static void SetAutoScaleDimensions(object control, System.Drawing.SizeF dimensions) => ((System.Windows.Forms.ContainerControl)control).AutoScaleDimensions = dimensions;

        internal static void SetAutoScaleMode(object control, System.Windows.Forms.AutoScaleMode mode) => ((System.Windows.Forms.ContainerControl)control).AutoScaleMode = mode;

        internal static void SetClientSize(object form, System.Drawing.Size size) => ((System.Windows.Forms.Form)form).ClientSize = size;

        internal static void SetFormBorderStyle(object form, System.Windows.Forms.FormBorderStyle style) => ((System.Windows.Forms.Form)form).FormBorderStyle = style;

        internal static void SetControlName(object control, object name) => ((System.Windows.Forms.Control)control).Name = (string)name;

        /// <summary>
        /// Passing false defers layout; PerformControlLayout then lays out the panel once with all
        /// its children in place.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout) => ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);

        internal static void PerformControlLayout(object control) => ((System.Windows.Forms.Control)control).PerformLayout();

        internal static void ResumeFormLayout(object control, bool performLayout) => ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
    }
}
