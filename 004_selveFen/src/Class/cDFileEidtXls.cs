/**
 * @file cDFileEidtXls.cs
 * @description Excel文件操作类，用于导出DataTable数据到Excel文件
 * 使用Aspose.Cells组件实现格式丰富的Excel数据导出
 * 
 * @encoding UTF-8
 */

using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Aspose.Cells;

namespace selveFen.Class
{
    /// <summary>
    /// Excel文件操作类
    /// 提供从DataTable生成Excel文件的静态方法
    /// </summary>
    public static partial class cDFileEidtXls
    {
        #region 将DataTable指定列数据导出到Excel文件

        /// <summary>
        /// 将DataTable中指定列的数据导出到Excel文件
        /// </summary>
        /// <param name="dataSource">数据源DataTable</param>
        /// <param name="columnDisplayNames">列名映射：Key为DataTable列名，Value为Excel表头显示名称</param>
        /// <param name="fileName">Excel文件保存路径</param>
        /// <param name="ng">错误信息输出参数</param>
        /// <param name="autoFitColumns">是否自动调整列宽，默认false（提升性能）</param>
        /// <param name="titleRow">表格标题行，如果提供则在第一行显示，默认null</param>
        /// <returns>操作是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool cDataToXls(DataTable dataSource,
                                     Dictionary<string, string> columnDisplayNames,
                                     string fileName,
                                     ref string ng,
                                     bool autoFitColumns = false,
                                     string titleRow = null)
        {
            // 初始化错误信息
            ng = string.Empty;

            // Each failure path below sets ng and returns false rather than throwing. The path
            // check runs before the row-count and mapping checks. Because that check can create
            // the target directory and write a probe file, a call that is later rejected, for
            // example for an empty table, can still leave a new directory behind.
            try
            {
                // 参数验证
                if (dataSource == null)
                {
                    // ng was reset to an empty string above, so callers see a message only when
                    // false is returned.
                    ng = "数据源DataTable不能为null";
                    return false;
                }

                if (columnDisplayNames == null)
                {
                    ng = "列名映射字典不能为null";
                    return false;
                }

                if (string.IsNullOrEmpty(fileName))
                {
                    ng = "文件名不能为空";
                    return false;
                }

                // 验证文件路径和权限
                string pathValidation = ValidateFilePath(fileName);
                // ValidateFilePath uses an empty string to mean the path passed, and any text to
                // describe the problem.
                if (!string.IsNullOrEmpty(pathValidation))
                {
                    ng = pathValidation;
                    return false;
                }

                // A table that has columns but zero rows is rejected, so the helpers further down
                // always receive at least one data row.
                if (dataSource.Rows.Count == 0)
                {
                    ng = "数据源DataTable没有数据行";
                    return false;
                }

                // 验证列名映射
                string mappingValidation = ValidateColumnMapping(dataSource, columnDisplayNames);
                // ValidateColumnMapping returns only one message per call. It stops at the first
                // blank or invalid display name, and it reports missing columns only when every
                // display name is acceptable.
                if (!string.IsNullOrEmpty(mappingValidation))
                {
                    ng = mappingValidation;
                    return false;
                }

                // 检查重复的表头显示名称
                string duplicateCheck = CheckDuplicateDisplayNames(columnDisplayNames);
                // Display names are compared case-insensitively, so "Name" and "name" count as a
                // duplicate here.
                if (!string.IsNullOrEmpty(duplicateCheck))
                {
                    ng = duplicateCheck;
                    return false;
                }

                // 确定要导出的列
                List<DataColumn> columnsToExport = GetColumnsToExport(dataSource, columnDisplayNames);
                // Every key was already checked against the table above, so this list holds one
                // entry per dictionary key, in the dictionary's enumeration order. It can be empty
                // only when the dictionary itself is empty.
                if (columnsToExport.Count == 0)
                {
                    ng = "没有找到要导出的列";
                    return false;
                }

                // 检查数据量大小
                if (dataSource.Rows.Count > 100000)
                {
                    // This limit is checked after all other validation. A table of 100000 rows is
                    // still written, while 100001 rows is rejected before any workbook is created.
                    ng = $"数据量过大（{dataSource.Rows.Count}行），建议使用分批导出方法 ExportDataTableToExcelInBatches";
                    return false;
                }

                // 创建Excel工作簿
                Workbook workbook = new Workbook();
                // A new Workbook already contains one sheet, and that sheet is the one filled in
                // here.
                Worksheet worksheet = workbook.Worksheets[0];

                // 设置工作表名称
                string sheetName = SanitizeSheetName(Path.GetFileNameWithoutExtension(fileName));
                // The sheet is named after the file name without its extension, passed through
                // SanitizeSheetName.
                worksheet.Name = sheetName;

                // 创建表头
                int currentRow = 0;

                // 如果提供了标题行，先创建标题
                if (!string.IsNullOrEmpty(titleRow))
                {
                    CreateTitle(worksheet, titleRow, columnsToExport.Count, currentRow);
                    // currentRow always holds the next free row. With a title, the title uses row
                    // 0, the headers row 1 and the data starts at row 2. Without a title, the
                    // headers use row 0 and the data starts at row 1.
                    currentRow++;
                }

                // 创建列表头
                CreateHeaders(worksheet, columnsToExport, columnDisplayNames, currentRow);
                // From here on, currentRow equals the number of rows above the data. It is used
                // both as the first data row and as the freeze position. Column formatting runs
                // after WriteData so that auto-fit can measure the written values.
                currentRow++;

                // 写入数据
                WriteData(worksheet, dataSource, columnsToExport, currentRow);

                // 格式化工作表
                FormatWorksheet(worksheet, columnsToExport.Count, autoFitColumns);

                // 冻结表头
                SetupAutoFilterAndFreeze(worksheet, columnsToExport.Count, dataSource.Rows.Count, currentRow);

                // 保存文件
                return SaveWorkbook(workbook, fileName, ref ng);
            }
            catch (System.IO.PathTooLongException)
            {
                // PathTooLongException derives from IOException, so it must be caught before the
                // IOException clause to get its own message.
                ng = "文件路径过长，请使用较短的路径和文件名";
                return false;
            }
            catch (System.IO.IOException ioEx)
            {
                // This covers I/O errors raised outside SaveWorkbook, such as errors from
                // Path.GetFullPath that ValidateFilePath does not catch. SaveWorkbook catches its
                // own exceptions.
                ng = $"文件操作失败：{ioEx.Message}。请检查文件路径和权限，或关闭可能正在使用该文件的程序";
                return false;
            }
            catch (UnauthorizedAccessException uaEx)
            {
                ng = $"权限不足：{uaEx.Message}。请检查文件路径的访问权限，或以管理员身份运行程序";
                return false;
            }
            catch (OutOfMemoryException)
            {
                // Large tables build the whole workbook in memory before saving, so running out of
                // memory is handled separately here.
                ng = "内存不足，无法完成文件生成。建议分批处理数据或释放其他程序的内存";
                return false;
            }
            catch (Exception ex)
            {
                // Any other exception, including those thrown by Aspose.Cells while building the
                // sheet, ends here. The message includes the exception type name so the cause can
                // be identified.
                ng = $"文件生成过程中发生未预期的错误：{ex.Message}（错误类型：{ex.GetType().Name}）";
                return false;
            }
        }

        #endregion

        #region 验证方法

        /// <summary>
        /// 验证文件路径和权限
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns>验证结果，空字符串表示验证通过</returns>
        private static string ValidateFilePath(string fileName)
        {
            // Only ArgumentException is caught here. Other exceptions from GetFullPath propagate
            // to the handlers in cDataToXls.
            try
            {
                // 获取完整路径
                string fullPath = Path.GetFullPath(fileName);
                // The extension is lower-cased so that ".XLSX" matches the supported list.
                string extension = Path.GetExtension(fullPath).ToLower();

                // 验证文件扩展名
                if (string.IsNullOrEmpty(extension))
                {
                    // A path such as "report" with no extension fails here, before any directory
                    // work happens.
                    return "请提供带扩展名的文件名";
                }

                // 验证支持的文件格式
                string[] supportedExtensions = { ".xls", ".xlsx", ".xlsm", ".xlsb" };
                // The match must be exact against these four entries, so ".csv" or ".xlsx.bak" is
                // rejected.
                if (Array.IndexOf(supportedExtensions, extension) == -1)
                {
                    return $"不支持的文件格式：{extension}。支持的格式：{string.Join(", ", supportedExtensions)}";
                }

                // 验证目录是否存在
                string directory = Path.GetDirectoryName(fullPath);
                if (!Directory.Exists(directory))
                {
                    // The directory is created as part of validation and stays in place even if a
                    // later check fails.
                    try
                    {
                        Directory.CreateDirectory(directory);
                    }
                    catch (Exception ex)
                    {
                        return $"无法创建保存目录'{directory}'：{ex.Message}";
                    }
                }

                // 测试写入权限（尝试创建临时文件）
                try
                {
                    // A random file name keeps the probe from overwriting an existing file in the
                    // target directory.
                    string tempFile = Path.Combine(directory, Path.GetRandomFileName());
                    File.WriteAllText(tempFile, "test");
                    // The probe file is deleted at once. An exception from either the write or the
                    // delete is reported as a permission problem.
                    File.Delete(tempFile);
                }
                catch (Exception)
                {
                    return $"没有在目录'{directory}'中创建文件的权限";
                }

                // Success is signalled by the empty string, which the caller tests with
                // IsNullOrEmpty.
                return string.Empty;
            }
            catch (ArgumentException argEx)
            {
                return $"文件路径格式不正确：{argEx.Message}";
            }
        }

        /// <summary>
        /// 验证列名映射
        /// </summary>
        /// <param name="dataSource">数据源</param>
        /// <param name="columnDisplayNames">列名映射</param>
        /// <returns>验证结果，空字符串表示验证通过</returns>
        private static string ValidateColumnMapping(DataTable dataSource, Dictionary<string, string> columnDisplayNames)
        {
            // Missing columns are collected across all keys so the message can list them together.
            // An invalid display name returns immediately, though. For example, with key A missing
            // and key B mapped to a blank name, only B's error is returned and A is not mentioned.
            List<string> missingColumns = new List<string>();

            foreach (string columnName in columnDisplayNames.Keys)
            {
                if (!dataSource.Columns.Contains(columnName))
                {
                    missingColumns.Add(columnName);
                }

                // 验证显示名称不为空
                string displayName = columnDisplayNames[columnName];
                // A whitespace-only name such as "  " is treated the same as an empty one.
                if (string.IsNullOrWhiteSpace(displayName))
                {
                    return $"列'{columnName}'的显示名称不能为空";
                }

                // 验证显示名称不包含非法字符（Excel不允许的字符）
                if (ContainsInvalidCharacters(displayName))
                {
                    // The character check is done by ContainsInvalidCharacters, and only the first
                    // offending name is reported.
                    return $"显示名称'{displayName}'包含非法字符（如：\\/:\"*?<>|）";
                }
            }

            if (missingColumns.Count > 0)
            {
                return $"以下列在DataTable中不存在：{string.Join(", ", missingColumns)}";
            }

            return string.Empty;
        }

        /// <summary>
        /// 检查重复的表头显示名称
        /// </summary>
        /// <param name="columnDisplayNames">列名映射</param>
        /// <returns>验证结果，空字符串表示验证通过</returns>
        private static string CheckDuplicateDisplayNames(Dictionary<string, string> columnDisplayNames)
        {
            // The case-insensitive comparer makes "ID" and "id" collide, matching how the
            // duplicate is described to the user.
            HashSet<string> displayNames = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            List<string> duplicates = new List<string>();

            foreach (var mapping in columnDisplayNames)
            {
                // A value that occurs three times is added twice. For example, "Name", "name" and
                // "NAME" give duplicates ["name", "NAME"], so the message can repeat a name in
                // different cases.
                if (displayNames.Contains(mapping.Value))
                {
                    duplicates.Add(mapping.Value);
                }
                else
                {
                    displayNames.Add(mapping.Value);
                }
            }

            if (duplicates.Count > 0)
            {
                return $"发现重复的表头显示名称：{string.Join(", ", duplicates)}。请确保每个表头名称都是唯一的。";
            }

            return string.Empty;
        }

        /// <summary>
        /// 获取要导出的列
        /// </summary>
        /// <param name="dataSource">数据源</param>
        /// <param name="columnDisplayNames">列名映射</param>
        /// <returns>要导出的列列表</returns>
        private static List<DataColumn> GetColumnsToExport(DataTable dataSource, Dictionary<string, string> columnDisplayNames)
        {
            List<DataColumn> columns = new List<DataColumn>();

            // The export column order follows the dictionary's enumeration order, not the
            // DataTable's column order. Keys that the table lacks are skipped.
            foreach (string columnName in columnDisplayNames.Keys)
            {
                if (dataSource.Columns.Contains(columnName))
                {
                    columns.Add(dataSource.Columns[columnName]);
                }
            }

            return columns;
        }

        #endregion

        #region Excel文件生成方法

        /// <summary>
        /// 创建表头行
        /// </summary>
        /// <param name="worksheet">工作表</param>
        /// <param name="columns">数据列</param>
        /// <param name="columnDisplayNames">列名映射</param>
        /// <param name="headerRowIndex">表头行索引</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateHeaders(Worksheet worksheet, List<DataColumn> columns,
                                                        Dictionary<string, string> columnDisplayNames, int headerRowIndex)
        {
            // Header cell i matches columns[i], and WriteData uses the same index, so each header
            // sits above its own data.
            for (int i = 0; i < columns.Count; i++)
            {
                DataColumn column = columns[i];
                // The lookup by ColumnName always succeeds because the columns list was built from
                // this dictionary's keys.
                string displayName = columnDisplayNames[column.ColumnName];

                // 写入表头文本
                Cell cell = worksheet.Cells[headerRowIndex, i];
                cell.PutValue(displayName);

                // 设置表头格式
                Style headerStyle = worksheet.Workbook.CreateStyle();
                // A new style object is created for every header cell, so changing one header's
                // style does not affect the others.
                headerStyle.Font.IsBold = true;
                headerStyle.Font.Size = 11;
                headerStyle.Font.Name = "微软雅黑";
                headerStyle.HorizontalAlignment = TextAlignmentType.Center;
                headerStyle.VerticalAlignment = TextAlignmentType.Center;

                // 设置背景色（浅灰）
                headerStyle.ForegroundColor = System.Drawing.Color.FromArgb(217, 217, 217);
                // The solid pattern is what makes ForegroundColor show as a fill. Without it, the
                // grey background would not appear.
                headerStyle.Pattern = BackgroundType.Solid;

                // 设置边框
                SetBorders(headerStyle);

                // The style is applied only after every property, including the borders, has been
                // set.
                cell.SetStyle(headerStyle);
            }
        }

        /// <summary>
        /// 写入数据行
        /// </summary>
        /// <param name="worksheet">工作表</param>
        /// <param name="dataSource">数据源</param>
        /// <param name="columns">数据列</param>
        /// <param name="startRowIndex">开始行索引</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WriteData(Worksheet worksheet, DataTable dataSource,
                                             List<DataColumn> columns, int startRowIndex)
        {
            // Table row r is written to Excel row startRowIndex + r. For example, with a title,
            // table row 0 goes to Excel row 2.
            int totalRows = dataSource.Rows.Count;

            for (int rowIndex = 0; rowIndex < totalRows; rowIndex++)
            {
                DataRow dataRow = dataSource.Rows[rowIndex];
                int excelRowIndex = startRowIndex + rowIndex;

                for (int colIndex = 0; colIndex < columns.Count; colIndex++)
                {
                    DataColumn column = columns[colIndex];
                    // Values are read by column name, so each value comes from its own column
                    // however the export order differs from the table's.
                    object cellValue = dataRow[column.ColumnName];

                    Cell cell = worksheet.Cells[excelRowIndex, colIndex];

                    // 处理不同数据类型 - 特别优化时间类型处理
                    if (cellValue == null || cellValue == DBNull.Value)
                    {
                        // Null and DBNull values become empty strings and skip the styling below.
                        // These cells therefore get no borders and keep the default alignment.
                        cell.PutValue("");
                    }
                    else
                    {
                        // 获取或创建单元格样式
                        Style cellStyle = cell.GetStyle();
                        
                        // 根据数据类型设置单元格值和格式
                        if (column.DataType == typeof(DateTime))
                        {
                            // 时间类型特别处理
                            try
                            {
                                // The real DateTime is stored rather than its text, so Excel keeps
                                // it as a date value that can be sorted and calculated.
                                DateTime dateValue = Convert.ToDateTime(cellValue);
                                cell.PutValue(dateValue);
                                
                                // 设置时间格式
                                cellStyle.Custom = "yyyy-mm-dd hh:mm:ss";
                                // In Excel format codes, "mm" after "hh" means minutes and "mm"
                                // between "yyyy" and "dd" means month. This pattern therefore
                                // shows both the date and the time.
                                cellStyle.HorizontalAlignment = TextAlignmentType.Center; // 时间居中对齐
                            }
                            catch
                            {
                                // 如果时间转换失败，使用原始值
                                cell.PutValue(cellValue.ToString());
                            }
                        }
                        else if (column.DataType == typeof(int) || column.DataType == typeof(long) || 
                                column.DataType == typeof(double) || column.DataType == typeof(decimal))
                        {
                            // 数值类型处理
                            try
                            {
                                // Only int, long, double and decimal take this branch, and all
                                // four are converted to double. Long values above 2^53, and
                                // decimals with more significant digits than a double holds, lose
                                // precision. Other numeric types such as float or short fall
                                // through to the final else branch as text.
                                double numValue = Convert.ToDouble(cellValue);
                                cell.PutValue(numValue);
                                
                                // 设置数值格式 - 2位小数
                                cellStyle.Custom = "0.00";
                                // The "0.00" format only changes what is displayed. A value of 5
                                // shows as 5.00, and 3.14159 shows as 3.14 while the cell keeps
                                // the full value.
                                cellStyle.HorizontalAlignment = TextAlignmentType.Right; // 数字右对齐
                            }
                            catch
                            {
                                // If the conversion fails, the value is stored as text and the
                                // numeric format set so far stays on the style.
                                cell.PutValue(cellValue.ToString());
                            }
                        }
                        else if (column.DataType == typeof(string) || column.DataType == typeof(char) || column.DataType == typeof(Guid))
                        {
                            // 字符串类型处理 - 保持文本格式
                            cell.PutValue(cellValue.ToString());
                            
                            // Strings, chars and Guids are stored as text and right-aligned, the
                            // same alignment used for numbers.
                            cellStyle.HorizontalAlignment = TextAlignmentType.Right; // 右对齐
                        }
                        else if (column.DataType == typeof(bool))
                        {
                            // 布尔类型处理
                            bool boolValue = Convert.ToBoolean(cellValue);
                            // Booleans are written as the text "是" or "否", not as Excel boolean
                            // values.
                            cell.PutValue(boolValue ? "是" : "否");
                            cellStyle.HorizontalAlignment = TextAlignmentType.Center;
                        }
                        else
                        {
                            // 其他数据类型，转换为字符串
                            cell.PutValue(cellValue.ToString());
                            // Any other column type, such as float, short or TimeSpan, is written
                            // through ToString and left-aligned.
                            cellStyle.HorizontalAlignment = TextAlignmentType.Left;
                        }
                        
                        // 设置边框
                        SetBorders(cellStyle);
                        
                        // 为首个数据行设置行高
                        if (excelRowIndex == startRowIndex)
                        {
                            // Only the first data row gets an explicit height of 20. The height is
                            // set once for each non-null cell in that row, always to the same
                            // value, and all later rows keep the default height.
                            worksheet.Cells.SetRowHeight(excelRowIndex, 20);
                        }
                        
                        // The style is applied after the value has been put into the cell, so the
                        // number or date format governs how that value is displayed.
                        cell.SetStyle(cellStyle);
                    }
                }
            }
        }

        /// <summary>
        /// 设置单元格边框
        /// </summary>
        /// <param name="style">单元格样式</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetBorders(Style style)
        {
            // Every cell passed in gets thin gray borders on all four sides. This applies to the
            // header cells and to non-null data cells, but not to the title cell.
            style.Borders[BorderType.LeftBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.RightBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.TopBorder].LineStyle = CellBorderType.Thin;
            style.Borders[BorderType.BottomBorder].LineStyle = CellBorderType.Thin;

            // 设置边框颜色
            style.Borders[BorderType.LeftBorder].Color = System.Drawing.Color.Gray;
            style.Borders[BorderType.RightBorder].Color = System.Drawing.Color.Gray;
            style.Borders[BorderType.TopBorder].Color = System.Drawing.Color.Gray;
            style.Borders[BorderType.BottomBorder].Color = System.Drawing.Color.Gray;
        }

        /// <summary>
        /// 格式化工作表
        /// </summary>
        /// <param name="worksheet">工作表</param>
        /// <param name="columnCount">列数</param>
        /// <param name="autoFitColumns">是否自动调整列宽</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void FormatWorksheet(Worksheet worksheet, int columnCount, bool autoFitColumns)
        {
            // 设置列宽
            for (int i = 0; i < columnCount; i++)
            {
                // Auto-fit measures the content already written in each column, so it has to run
                // after WriteData. Without auto-fit, every exported column is given a width of 20.
                if (autoFitColumns)
                {
                    // 只在需要时进行自动调整（性能优化）
                    worksheet.AutoFitColumn(i);
                }
                else
                {
                    // 设置合理的默认列宽
                    worksheet.Cells.SetColumnWidth(i, 20);
                }
            }
        }

        /// <summary>
        /// 冻结表头（不添加筛选功能）
        /// </summary>
        /// <param name="worksheet">工作表</param>
        /// <param name="columnCount">列数</param>
        /// <param name="dataRowCount">数据行数</param>
        /// <param name="headerRowCount">数据之上的行数（标题行与表头行）</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetupAutoFilterAndFreeze(Worksheet worksheet, int columnCount, int dataRowCount, int headerRowCount)
        {
            // cDataToXls rejects empty tables, so this branch always runs when called from there.
            // After the freeze, the row at headerRowCount - 1, which is the column-header row, is
            // set to a height of 25. No auto filter is added here.
            if (dataRowCount > 0)
            {
                // 设置冻结窗格（冻结标题行与表头行）
                int freezeRow = headerRowCount;

                // This freezes the rows above headerRowCount with no columns frozen. With a title,
                // rows 0 and 1 stay visible while scrolling. Without a title, only row 0 does.
                worksheet.FreezePanes(freezeRow, 0, freezeRow, 0);
            }

            // 设置表头行行高
            worksheet.Cells.SetRowHeight(headerRowCount - 1, 25);
        }

        #endregion

        #region 辅助方法

        /// <summary>
        /// 创建标题行
        /// </summary>
        /// <param name="worksheet">工作表</param>
        /// <param name="titleText">标题文本</param>
        /// <param name="mergeColumns">合并列数</param>
        /// <param name="rowIndex">行索引</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void CreateTitle(Worksheet worksheet, string titleText, int mergeColumns, int rowIndex)
        {
            // When there are no columns, nothing is merged or written. cDataToXls always passes a
            // count of at least one.
            if (mergeColumns <= 0)
            {
                return;
            }

            // 合并单元格
            worksheet.Cells.Merge(rowIndex, 0, 1, mergeColumns);

            // After the merge, the text and style go to the top-left cell of the merged range,
            // which spans row rowIndex from column 0 to mergeColumns - 1.
            Cell cell = worksheet.Cells[rowIndex, 0];
            cell.PutValue(titleText);

            // 设置标题样式
            Style titleStyle = worksheet.Workbook.CreateStyle();
            titleStyle.Font.IsBold = true;
            titleStyle.Font.Size = 14;
            titleStyle.Font.Name = "微软雅黑";
            // The title is left-aligned across the merged width, unlike the centered headers.
            titleStyle.HorizontalAlignment = TextAlignmentType.Left;
            titleStyle.VerticalAlignment = TextAlignmentType.Center;

            // 设置行高
            worksheet.Cells.SetRowHeight(rowIndex, 30);

            // Unlike the headers, the title style has no borders and no fill.
            cell.SetStyle(titleStyle);
        }

        /// <summary>
        /// 保存工作簿
        /// </summary>
        /// <param name="workbook">工作簿</param>
        /// <param name="fileName">文件名</param>
        /// <param name="ng">错误信息</param>
        /// <returns>保存是否成功</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static bool SaveWorkbook(Workbook workbook, string fileName, ref string ng)
        {
            // Every exception from saving is caught here and turned into a generic message. I/O
            // errors during the save therefore never reach the specific handlers in cDataToXls.
            try
            {
                // 根据文件扩展名确定保存格式
                string extension = Path.GetExtension(fileName).ToLower();
                SaveFormat format;

                // ValidateFilePath allows only four extensions, so the default case handles ".xls"
                // and saves in the older binary format.
                switch (extension)
                {
                    case ".xlsx":
                        format = SaveFormat.Xlsx;
                        break;
                    case ".xlsm":
                        format = SaveFormat.Xlsm;
                        break;
                    case ".xlsb":
                        format = SaveFormat.Xlsb;
                        break;
                    default:
                        format = SaveFormat.Excel97To2003; // 默认使用xls格式
                        break;
                }

                workbook.Save(fileName, format);

                // 验证文件是否成功创建
                if (!File.Exists(fileName))
                {
                    // The file's existence is checked after the save as a separate confirmation,
                    // instead of relying only on Save not throwing.
                    ng = "文件保存失败：文件未创建";
                    return false;
                }

                var fileInfo = new FileInfo(fileName);
                // A file that exists but has zero length is also reported as a failed save.
                if (fileInfo.Length <= 0)
                {
                    ng = "文件保存失败：文件大小为0";
                    return false;
                }

                // True is returned only when the save completed and a non-empty file exists at
                // fileName.
                return true;
            }
            catch (Exception ex)
            {
                ng = $"保存文件时发生错误：{ex.Message}";
                return false;
            }
        }

        #endregion

    }
}
