    /*
     * A data-entry dialog that either starts a new record or edits an existing one, depending on
     * which constructor built it. On load it reads commission settings and uses them to show or
     * collapse two optional layout rows and to pick the record type. It then shrinks the window by
     * the collapsed height and fills its combo boxes from a salesman view. The title mouse
     * handlers share isDragging and dragOffset to move the window. Key and text handlers keep the
     * amount box to digits only.
     */
    using System;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;
    using System.Drawing;
    using Newtonsoft.Json;

    using selveFen.Class;

    namespace selveFen.From.FmYSrp.Child {

        public partial class AddRecordForm : Form {
            private static AddRecordForm currentInstance;
            /// <summary>
            /// Set only by the constructors; HandleLoad reads it to choose between calling
            /// LoadRecord and applying new-record defaults.
            /// </summary>
            private Boolean isNewRecord;
            /// <summary>
            /// Empty for a new record; when editing it holds the key passed to LoadRecord.
            /// </summary>
            private String recordId = "";
            /// <summary>
            /// Resolved in HandleLoad; a connection assigned before load is kept because of the ??
            /// there.
            /// </summary>
            private DbLikeSQLite.DblikeSql database;
            private TaskInvoiceService dataAccess;
            // 鼠标架子位置

            private Point dragOffset;
            // 拖动开关
            private Boolean isDragging = false;

            /// <summary>
            /// Rows from the salesman view; the four combo boxes are filled from its columns.
            /// </summary>
            private DataTable lookupTable;

            private System.ComponentModel.IContainer components;
            private Label headerLabel;
            private Button cancelButton;
            private Panel contentPanel;
            private Label dateCaptionLabel;
            private TableLayoutPanel layoutPanel;
            private Label nameLabel;
            private Label codeLabel;
            private Label typeLabel;
            private Label amountLabel;
            private Label infoLabel;
            private Label statusLabel;
            private Label ownerLabel;
            private Label noteLabel;
            private Label balanceLabel;
            private Label referenceLabel;
            private Label currencyLabel;
            private ComboBox categoryComboBox;
            private ComboBox accountComboBox;
            private TextBox amountTextBox;
            private TextBox noteTextBox;
            private ComboBox statusComboBox;
            private ComboBox groupComboBox;
            private TextBox nameTextBox;
            private TextBox codeTextBox;
            private TextBox referenceTextBox;
            private DateTimePicker dueDatePicker;
            private Label hintLabel;
            private Button saveButton;
            private Button clearButton;
            private Label errorLabel;
            private TextBox emailTextBox;
            private Label emailLabel;
            private Label addressLabel;
            private Label messageLabel;
            private ToolTip toolTip;
            private Label secondaryLabel;
            private Label warningLabel;
            private Label statusMessageLabel;
            private TextBox statusTextBox;
            private TextBox detailTextBox;


            public AddRecordForm() {
                InitializeComponent();
                isNewRecord = true;
            }

            /// <summary>
            /// Editing constructor: storing the key and clearing isNewRecord makes HandleLoad end
            /// by calling LoadRecord instead of setting up a blank record.
            /// </summary>
            public AddRecordForm(string id) {
                InitializeComponent();
                // 主键赋值
                this.recordId = id;
                isNewRecord = false;
            }

            // 获取数据
            private void HandleLoad(object sender, EventArgs e) {
                database = database ?? (selveFen.Helpers.AppContext.Instance.csql);
                if (dataAccess == null) {
                    dataAccess = new TaskInvoiceService();
                }
                // The tooltips get the text these controls hold at this moment; later edits do not
                // update them.
                toolTip.SetToolTip(accountComboBox, accountComboBox.Text);
                toolTip.SetToolTip(noteTextBox, noteTextBox.Text);
                toolTip.SetToolTip(emailTextBox, emailTextBox.Text);
                // Defaults to "补收" and becomes "补预收" only when a matching settings row exists; it
                // seeds nameTextBox and is passed to LoadRecord.
                var ysType = "补收";

                // Rows whose 删除 is NULL or anything other than '是' are kept, so only rows
                // explicitly flagged '是' are excluded.
                var oR = database.Query(@"SELECT 序号, 提成计算项目, 提成类型编码, 提成系数, 提成最低金额, 提成最高金额
FROM public_提成信息
WHERE 1 = 1 AND (删除 IS NULL OR 删除 != '是') ORDER BY 提成类型编码 ASC;");
                if (oR.Success) {
                    DataTable settings = oR.Data;
                    DataRow[] depa = settings.Select("提成计算项目='已开发票提成' AND 提成类型编码='补预收'");


                    // On a match, row 4 gets 38 px and its three controls are shown, with the
                    // label reading "请输入费用" when 提成系数 is "自定义" and "提成" otherwise. With no match,
                    // the row collapses to 0 and the controls are hidden.
                    if (depa.Length > 0) {
                        layoutPanel.RowStyles[4].Height = 38;
                        warningLabel.Visible = true;
                        detailTextBox.Visible = true;
                        secondaryLabel.Visible = true;
                        if (depa[0]["提成系数"].ToString() == "自定义") {
                            warningLabel.Text = "请输入费用";
                        } else {
                            warningLabel.Text = "提成";
                        }
                    } else {
                        layoutPanel.RowStyles[4].Height = 0;
                        warningLabel.Visible = false;
                        detailTextBox.Visible = false;
                        secondaryLabel.Visible = false;
                    }

                    //归属
                    depa = settings.Select("提成计算项目='已开发票提成' AND 提成类型编码='补预收'");
                    if (depa.Length > 0) {
                        ysType = "补预收";
                    }

                    //执行区
                    depa = settings.Select("提成计算项目='已开发票提成' AND 提成类型编码='补预收'");
                    // Row 3 follows the same show-or-collapse pattern as row 4. If the settings
                    // query fails, both rows keep their designer heights.
                    if (depa.Length > 0) {
                        layoutPanel.RowStyles[3].Height = 38;
                        statusMessageLabel.Visible = true;
                        statusTextBox.Visible = true;
                        if (depa[0]["提成系数"].ToString() == "自定义") {
                            statusMessageLabel.Text = "请输入费用";
                        } else {
                            statusMessageLabel.Text = "提成";
                        }
                    } else {
                        layoutPanel.RowStyles[3].Height = 0;
                        statusMessageLabel.Visible = false;
                        statusTextBox.Visible = false;
                    }
                }

                // Must run after the row heights above are set, since it reads them to decide how
                // much to shrink the form.
                PositionFormOnScreen();
                // Only salesman rows whose SERDATE equals the date exactly one year before today,
                // formatted year-month-day, are returned.
                var query = database.Query("select * from v_hr_salesman where SERDATE='" + DateTime.Today.AddYears(-1).ToString("yyyy-MM-dd") + "'");
                if (query.Success) {
                    lookupTable = query.Data;
                    // 所属客户
                    categoryComboBox.Items.AddRange(FennedexMethod.CMod.GetDataList("名称显示", lookupTable).ToArray());
                    // 头寸
                    accountComboBox.Items.AddRange(FennedexMethod.CMod.GetDataList("头寸", lookupTable).ToArray());
                    statusComboBox.Items.AddRange(FennedexMethod.CMod.GetDataList("状态", lookupTable).ToArray());
                    groupComboBox.Items.AddRange(FennedexMethod.CMod.GetDataList("资源岗位", lookupTable).ToArray());
                }
                messageLabel.Text = "";
                emailLabel.Text = "";
                addressLabel.Text = "";
                nameTextBox.Text = ysType;
                statusComboBox.Text = "暂存";

                // The edit path returns here, so hiding errorLabel and emailTextBox and locking
                // the type fields below apply only to new records.
                if (!isNewRecord) {
                    LoadRecord(recordId, ysType);
                    return;
                }
                errorLabel.Visible = false;
                emailTextBox.Visible = false;
                // For a new "补预收" record, the name and the "暂存" status are fixed and cannot be
                // changed.
                if (ysType == "补预收") {
                    nameTextBox.Enabled = false;
                    statusComboBox.Enabled = false;
                    statusComboBox.Text = "暂存";
                }
            }

            /// <summary>
            /// Each collapsed row removes 38 px: with both rows at 0 the form loses 76, with one it
            /// loses 38, and with none it keeps its height.
            /// </summary>
            private void PositionFormOnScreen() {
                int offset = 0;
                if (layoutPanel.RowStyles[3].Height == 0) {
                    offset += 38;
                }
                if (layoutPanel.RowStyles[4].Height == 0) {
                    offset += 38;
                }
                this.Height = this.Height - offset;
                this.StartPosition = FormStartPosition.CenterScreen;
            }

            // 关闭
            private void button3_Click(object sender, EventArgs e) {
                Close();
            }

            /// <summary>
            /// Stores where inside the control the left button was pressed, so the move handler can
            /// keep that point under the cursor.
            /// </summary>
            private void OnTitleMouseDown(object sender, MouseEventArgs e) {
                if (e.Button == MouseButtons.Left) {
                    isDragging = true;
                    dragOffset = new Point(e.X, e.Y);
                }
            }

            private void OnTitleMouseMove(object sender, MouseEventArgs e) {
                Point cp;
                if (isDragging) {
                    // The mouse point is converted to screen coordinates through the form.
                    // Subtracting the press offset gives the new top-left corner, so the window
                    // follows the cursor without jumping.
                    cp = this.PointToScreen(new Point(e.X, e.Y));
                    cp.Offset(-dragOffset.X, -dragOffset.Y);
                    this.Location = cp;
                }
            }

            private void OnTitleMouseUp(object sender, MouseEventArgs e) {
                isDragging = false;
            }

            // 限制只能输入数字
            private void OnNumericKeyPress(object sender, KeyPressEventArgs e) {
                // Backspace always passes. Any other character that char.IsNumber rejects is
                // swallowed, which stops letters typed from the keyboard.
                if (e.KeyChar != (char)ConsoleKey.Backspace) {
                    if (!char.IsNumber(e.KeyChar)) {
                        e.Handled = true;
                    }
                }
            }

            /// <summary>
            /// Catches text that bypasses the key filter, such as pasted input. For example, "12a3"
            /// with the caret at 4 becomes "123" with the caret at Math.Min(4, 3) = 3.
            /// </summary>
            private void OnAmountTextChanged(object sender, EventArgs e) {
                String textString = amountTextBox.Text;
                int selectionStart = amountTextBox.SelectionStart;
                String digits = new string(textString.Where(c => char.IsDigit(c)).ToArray());
                if (digits != textString) {
                    // The handler detaches before assigning Text, because the assignment raises
                    // TextChanged again. It reattaches afterwards so later edits are still
                    // filtered.
                    amountTextBox.TextChanged -= new EventHandler(OnAmountTextChanged);
                    amountTextBox.Text = digits;
                    amountTextBox.SelectionStart = Math.Min(selectionStart, digits.Length);
                    amountTextBox.TextChanged += new EventHandler(OnAmountTextChanged);
                }
            }
        }
    }
