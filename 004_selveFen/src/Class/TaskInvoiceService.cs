/*
 * Keeps receivable tasks in tblYs consistent with their invoice rows in tblYsInvoice and execution
 * rows in tblYsdoM, using the shared csql handle from AppContext. Each public method checks a
 * string dictionary and reads the current rows. It then builds SQL text with values passed through
 * EscapeSql, writes through csql.Edit, and reports a success flag plus an ID or a message. Edits
 * first copy the current row into the matching Datalog table under an EditEndTime stamp. Every add
 * and edit method except YsTaskAdd then calls F5Taskinfo to recompute the task's totals and
 * statuses, and issues compensating statements if that fails.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using FennedexMethod;
using DbLikeSQLite;
using selveFen.Helpers;
using AppContext = selveFen.Helpers.AppContext;

namespace selveFen.Class
{
    /// <summary>
    /// 应收任务表和应收产品发票表数据库类
    /// </summary>
    public class TaskInvoiceService
    {
        /// <summary>
        /// Database handle taken from AppContext.Instance in the constructor. YsTaskAdd,
        /// YsTaskEdit_old, YsTaskEdit and F5Taskinfo re-read it when it is null before querying.
        /// The invoice and execution methods use it as it is.
        /// </summary>
        private DblikeSql csql;
        /// <summary>
        /// 构造函数，初始化csql
        /// </summary>
        public TaskInvoiceService()
        {
            // Copies the shared handle. If AppContext has not set it yet, csql stays null until a
            // method that re-checks it runs.
            csql = AppContext.Instance.csql;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string EscapeSql(object value)
        {
            // Doubles each single quote so the value can sit inside a quoted SQL literal, so it's
            // becomes it''s. A null value gives an empty string, so it is written as '' rather
            // than NULL.
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// 应收新增
        /// </summary>
        /// <param name="dict">字段字典</param>
        /// <returns>Item1:true 成功，false 失败；Item2:成功是返回新增ID,失败返回错误信息</returns>
        public Tuple<bool, string> YsTaskAdd(Dictionary<string, string> dict)
        {
            // Any exception below, such as a key read with the indexer that is absent or a failed
            // Parse, is returned as a failure tuple carrying ex.Message.
            try
            {
                // 检查字段字典是否有效
                if (dict == null || dict.Count == 0)
                {
                    return Tuple.Create(false, "字段字典不能为空");
                }
                // 验证必要字段
                string[] requiredFields = { "ProvideUnit", "AppID", "DocDate", "Deposit", "TranAmount", "ReceiveDate" };
                // Each required key must be present and non-blank. The first one that fails, in
                // array order, is named in the message.
                foreach (var field in requiredFields)
                {
                    if (!dict.ContainsKey(field) || string.IsNullOrWhiteSpace(dict[field]))
                    {
                        return Tuple.Create(false, $"{field}为必填字段且不能为空");
                    }
                }
                // AppID验证
                if (!int.TryParse(dict["AppID"], out int appId) || appId < 0)
                {
                    // AppID is accepted as any integer of 0 or more. It is later added to
                    // ReceiveDate as a number of days to give TaskDate.
                    return Tuple.Create(false, "AppID必须为小于等于40的非负整数");
                }
                // Deposit验证（最多2位小数）
                if (!decimal.TryParse(dict["Deposit"], out decimal deposit) || deposit < 0)
                {
                    return Tuple.Create(false, "TranAmount必须为非负数，如 100.50 表示¥1.005亿");
                }
                // Rounding to two places and comparing rejects extra precision. 100.50 passes,
                // while 100.505 rounds to 100.50 under the default to-even rounding and is
                // refused.
                if (Math.Round(deposit, 2) != deposit)
                {
                    return Tuple.Create(false, "TranAmount必须为最多2位小数，如 100.50 表示¥1.005亿");
                }
                // TranTaxRate验证（最多4位小数）
                if (dict.ContainsKey("TranTaxRate"))
                {
                    // TranTaxRate is optional here. When present it must be a non-negative decimal
                    // with at most four places, so 0.1300 passes and 0.13005 does not.
                    if (!decimal.TryParse(dict["TranTaxRate"], out decimal tranTaxRate) || tranTaxRate < 0)
                    {
                        return Tuple.Create(false, "TranTaxRate必须为非负数，如 0.1300 表示13%");
                    }
                    if (Math.Round(tranTaxRate, 4) != tranTaxRate)
                    {
                        return Tuple.Create(false, "TranTaxRate必须为最多4位小数，如 0.1300 表示13%");
                    }
                }
                // csql初始化检查
                if (csql == null)
                {
                    // Re-reads the shared handle in case the constructor ran before AppContext set
                    // it.
                    csql = AppContext.Instance.csql;
                }
                // 生成ID：当前日期 + 当天序号
                DateTime now = DateTime.Now;
                string dateStr = now.ToString("yyyyMMdd");
                string baseId = dateStr + "YS";
                // Fetches the greatest existing ID with today's yyyyMMdd plus YS prefix. The
                // suffix is zero-padded to three digits, so string order matches numeric order for
                // suffixes up to 999.
                string sql = $"select * from tblYs where ID like '{baseId}%' order by ID desc limit 1";
                var result = csql.Query(sql);
                if (!result.Success)
                {
                    return Tuple.Create(false, "查询记录失败");
                }
                DataTable dt = result.Data;
                if (dt.Rows.Count > 0 && dt.Rows[0]["ID"] != DBNull.Value)
                {
                    // Stripping the prefix leaves the numeric suffix. If the latest ID ends in
                    // 041, seq becomes 42 and the new ID ends in 042. A suffix that does not parse
                    // as an int throws, and the catch reports it.
                    string lastId = dt.Rows[0]["ID"].ToString().Replace(baseId, "");
                    int seq = int.Parse(lastId) + 1;
                    baseId += seq.ToString("D3");
                }
                else
                {
                    // No ID exists yet for today, so the sequence starts at 001.
                    baseId += "001";
                }
                // 构造插入字典
                Hashtable saveHashtable = new Hashtable();
                saveHashtable["ID"] = baseId;
                // A new task starts with both statuses at 0. F5Taskinfo moves them to 1, 2 or 3 as
                // invoices and execution records accumulate.
                saveHashtable["SupSta"] = "0";
                saveHashtable["DoSta"] = "0";
                saveHashtable["ProvideUnit"] = dict["ProvideUnit"];
                if (dict.ContainsKey("ClientUnit"))
                {
                    saveHashtable["ClientUnit"] = dict["ClientUnit"];
                }
                saveHashtable["AppID"] = dict["AppID"];
                // ReceiveDate is parsed with DateTime.Parse without a prior TryParse, so an
                // unparseable value throws into the catch. TaskDate is ReceiveDate plus AppID
                // days; AppID 30 gives a TaskDate thirty days after receipt, stored as yyyy-MM-dd.
                DateTime receiveDateDT = DateTime.Parse(dict["ReceiveDate"]);
                int taskDays = int.Parse(dict["AppID"]);
                DateTime taskDateDT = receiveDateDT.AddDays(taskDays);
                saveHashtable["TaskDate"] = taskDateDT.ToString("yyyy-MM-dd");
                saveHashtable["ReceiveDate"] = receiveDateDT.ToString("yyyy-MM-dd");
                saveHashtable["Deposit"] = dict["Deposit"];
                if (dict.ContainsKey("TranTaxRate"))
                {
                    saveHashtable["TranTaxRate"] = dict["TranTaxRate"];
                }
                else
                {
                    // When TranTaxRate is absent, the stored rate is 1, so SsAmount below equals
                    // TranAmount.
                    saveHashtable["TranTaxRate"] = "1";
                }
                saveHashtable["DocDate"] = dict["DocDate"];
                saveHashtable["TranAmount"] = dict["TranAmount"];
                // TaskMate and TaskRemind are read with the indexer, so both keys must be present
                // even though they are not in requiredFields. A missing key throws
                // KeyNotFoundException, which the catch handles.
                saveHashtable["TaskMate"] = dict["TaskMate"].ToString();
                saveHashtable["TaskRemind"] = dict["TaskRemind"].ToString();
                // SsAmount is TranAmount times the rate, formatted to two decimals, so 1000 at
                // 0.13 gives 130.00. TranAmount was only checked for presence, so a non-numeric
                // value throws here.
                double ssAmount = double.Parse(dict["TranAmount"].ToString()) * double.Parse(saveHashtable["TranTaxRate"].ToString());
                saveHashtable["SsAmount"] = ssAmount.ToString("F2");
                // At creation the derived and remaining amounts mirror the base figures.
                // TranAmites and InvoiceOut copy TranAmount, TranTaxes and InvoiceOutTax copy
                // SsAmount, and the executed amounts start at 0.
                saveHashtable["TranAmites"] = saveHashtable["TranAmount"];
                saveHashtable["TranTaxes"] = saveHashtable["SsAmount"];
                saveHashtable["DoAmount"] = "0";
                saveHashtable["DoTax"] = "0";
                saveHashtable["InvoiceOut"] = saveHashtable["TranAmount"];
                saveHashtable["InvoiceOutTax"] = saveHashtable["SsAmount"];
                // The CANCEL_NOTE key must also be present. An empty value leaves the column out
                // of the insert.
                if (dict["CANCEL_NOTE"].ToString() != "")
                {
                    saveHashtable["CANCEL_NOTE"] = dict["CANCEL_NOTE"].ToString();
                }

                // Creator and updater fields both take the current user and the same timestamp, so
                // a fresh row shows no later edit.
                saveHashtable["CreaterID"] = AppContext.Instance.UserName;
                saveHashtable["CreateUserID"] = AppContext.Instance.UserId;
                saveHashtable["CreateTime"] = now.ToString("yyyy-MM-dd HH:mm:ss");
                saveHashtable["UpdaterID"] = AppContext.Instance.UserName;
                saveHashtable["UpdateUserID"] = AppContext.Instance.UserId;
                saveHashtable["UpdateTime"] = now.ToString("yyyy-MM-dd HH:mm:ss");
                saveHashtable["OpType"] = "add";
                // 执行插入
                string sqlInert = FennedexMethod.CMod.cToSqlint(saveHashtable, "tblYs");
                OperationResult<bool> status = csql.Edit(sqlInert);
                if (status.Success)
                {
                    return Tuple.Create(true, saveHashtable["ID"].ToString());
                }
                else
                {
                    return Tuple.Create(false, status.Message);
                }

            }
            catch (Exception ex)
            {
                return Tuple.Create(false, ex.Message);
            }
        }
        /// <summary>
        /// 应收修改
        /// </summary>
        /// <param name="dict">字段字典</param>
        /// <returns>Item1:true 成功，false 失败；Item2:错误信息</returns>
        public Tuple<bool, string> YsTaskEdit_old(Dictionary<string, string> dict)
        {
            // Validates optional fields only when their keys are present. It writes the changed
            // columns after snapshotting the row, then runs F5Taskinfo and restores the old values
            // if that fails.
            try
            {
                // 检查字段字典是否有效
                if (dict == null || dict.Count == 0)
                {
                    return Tuple.Create(false, "字段字典不能为空");
                }
                // 验证必要字段（ID 必填）
                string[] requiredFields = { "ID" };
                foreach (var field in requiredFields)
                {
                    if (!dict.ContainsKey(field) || string.IsNullOrWhiteSpace(dict[field]))
                    {
                        return Tuple.Create(false, $"{field}为必填字段且不能为空");
                    }
                }
                // csql初始化检查
                if (csql == null)
                {
                    csql = AppContext.Instance.csql;
                }
                // 查询原始记录
                string sqlQuery = $"select * from tblYs where ID='{EscapeSql(dict["ID"])}'";
                var queryResult = csql.Query(sqlQuery);
                if (!queryResult.Success)
                {
                    return Tuple.Create(false, "查询记录失败");
                }
                DataTable dt = queryResult.Data;
                if (dt.Rows.Count == 0)
                {
                    return Tuple.Create(false, "记录不存在");
                }
                // 非必填字段的格式验证
                foreach (var field in new string[] { "ProvideUnit", "DocDate" })
                {
                    if (dict.ContainsKey(field) && string.IsNullOrWhiteSpace(dict[field]))
                    {
                        return Tuple.Create(false, $"{field}为必填字段且不能为空");
                    }
                }
                if (dict.ContainsKey("AppID"))
                {
                    if (!int.TryParse(dict["AppID"], out int appId) || appId < 0)
                    {
                        return Tuple.Create(false, "AppID必须为小于等于40的非负整数");
                    }
                }
                if (dict.ContainsKey("Deposit"))
                {
                    if (!decimal.TryParse(dict["Deposit"], out decimal deposit) || deposit < 0)
                    {
                        return Tuple.Create(false, "TranAmount必须为非负数，如 100.50 表示¥1.005亿");
                    }
                    if (Math.Round(deposit, 2) != deposit)
                    {
                        return Tuple.Create(false, "TranAmount必须为最多2位小数，如 100.50 表示¥1.005亿");
                    }
                }
                if (dict.ContainsKey("TranTaxRate"))
                {
                    if (!decimal.TryParse(dict["TranTaxRate"], out decimal tranTaxRate) || tranTaxRate < 0)
                    {
                        return Tuple.Create(false, "TranTaxRate必须为非负数，如 0.1300 表示13%");
                    }
                    if (Math.Round(tranTaxRate, 4) != tranTaxRate)
                    {
                        return Tuple.Create(false, "TranTaxRate必须为最多4位小数，如 0.1300 表示13%");
                    }
                }
                // A supplied ReceiveDate must be non-blank and parse as a date. This lets the
                // comparison further down call DateTime.Parse without a guard.
                if (dict.ContainsKey("ReceiveDate"))
                {
                    if (string.IsNullOrWhiteSpace(dict["ReceiveDate"]))
                    {
                        return Tuple.Create(false, "ReceiveDate不能为空");
                    }
                    if (!DateTime.TryParse(dict["ReceiveDate"], out DateTime receiveDateParsed))
                    {
                        return Tuple.Create(false, "ReceiveDate必须为有效日期格式（如 1900-01-01）");
                    }
                }

                // 仅处理可修改字段
                DataRow dr = dt.Rows[0];
                // Only these keys can change the row. ID and any other key in dict are skipped, so
                // an unknown key does not fail the call.
                var editableFields = new List<string>
                {
                    "SupSta", "DoSta", "ProvideUnit", "ClientUnit", "AppID", "ReceiveDate", "Deposit",
                    "TranTaxRate", "DocDate", "TranAmount", "TaxRate", "CANCEL_NOTE", "InvoiceIn",
                    "TaskMate", "TaskRemind"
                };
                Hashtable saveHashtable = new Hashtable();
                Hashtable editHashtable = new Hashtable();
                // Builds two tables keyed by column. saveHashtable holds the new value and
                // editHashtable the value read from the row, which later becomes the rollback SET
                // clause.
                foreach (var key in dict.Keys)
                {
                    if (key == "ID" || editableFields.IndexOf(key) == -1)
                    {
                        continue;
                    }
                    if (key == "ReceiveDate")
                    {
                        bool isDifferent = false;
                        // Blank ReceiveDate was rejected above, so the date comparison decides.
                        // Comparing parsed dates means a different text form of the same date is
                        // not a change, and the saved form is normalised to yyyy-MM-dd.
                        if (dict[key].ToString() == "")
                        {
                            isDifferent = true;
                        }
                        else if (DateTime.Parse(dict[key].ToString()) != DateTime.Parse(dr[key].ToString()))
                        {
                            isDifferent = true;
                        }
                        if (isDifferent)
                        {
                            saveHashtable[key] = DateTime.Parse(dict[key].ToString()).ToString("yyyy-MM-dd");
                            editHashtable[key] = dr[key];
                        }
                    }
                    else if (dict[key].ToString() != dr[key].ToString())
                    {
                        // Other fields compare as text against the stored value, so 100 against a
                        // stored 100.00 counts as a change and is written as given.
                        saveHashtable[key] = dict[key];
                        editHashtable[key] = dr[key];
                    }
                }
                // Nothing differs, so the call returns success with 无更改 and writes neither the row
                // nor the log.
                if (saveHashtable.Count == 0)
                {
                    return Tuple.Create(true, "无更改");
                }

                // 动态更新相关字段
                DateTime now = DateTime.Now;
                // TaskDate is re-derived when either input changes, combining the new value with
                // the stored one for the other input. A new AppID of 45 with the stored
                // ReceiveDate moves TaskDate to 45 days after that date.
                if (saveHashtable.ContainsKey("AppID") || saveHashtable.ContainsKey("ReceiveDate"))
                {
                    int days = saveHashtable.ContainsKey("AppID") ? int.Parse(saveHashtable["AppID"].ToString()) : int.Parse(dr["AppID"].ToString());
                    DateTime receiveDateDT = saveHashtable.ContainsKey("ReceiveDate") ? DateTime.Parse(saveHashtable["ReceiveDate"].ToString()) : DateTime.Parse(dr["ReceiveDate"].ToString());
                    DateTime taskDateDT = receiveDateDT.AddDays(days);
                    saveHashtable["TaskDate"] = taskDateDT.ToString("yyyy-MM-dd");
                    editHashtable["TaskDate"] = dr["TaskDate"].ToString();
                }
                // 重新计算 SsAmount 和 TranAmites/TranTaxes
                if (saveHashtable.ContainsKey("TranAmount") || saveHashtable.ContainsKey("TranTaxRate") || saveHashtable.ContainsKey("TaxRate"))
                {
                    // SsAmount is recomputed from the new or stored TranAmount and TranTaxRate, so
                    // 2000 at 0.13 gives 260.00.
                    double tranAmountDouble = saveHashtable.ContainsKey("TranAmount") ? double.Parse(saveHashtable["TranAmount"].ToString()) : double.Parse(dr["TranAmount"].ToString());
                    double tranTaxRateDouble = saveHashtable.ContainsKey("TranTaxRate") ? double.Parse(saveHashtable["TranTaxRate"].ToString()) : double.Parse(dr["TranTaxRate"].ToString());
                    double ssAmount = tranAmountDouble * tranTaxRateDouble;
                    saveHashtable["SsAmount"] = ssAmount.ToString("F2");
                    editHashtable["SsAmount"] = dr["SsAmount"].ToString();
                    double taxRate = double.Parse(dr["TranAmount"].ToString());
                    if (saveHashtable.ContainsKey("TaxRate"))
                    {
                        taxRate = double.Parse(saveHashtable["TaxRate"].ToString());
                    }
                    else
                    {
                        // 安全解析现有 TaxRate
                        double tempTaxRate = 0d;
                        // When TaxRate did not change, the stored value is used. An empty stored
                        // value leaves tempTaxRate at 0. A non-numeric or over-precise value stops
                        // the edit before anything is written.
                        if (dr["TaxRate"].ToString() != "" && !double.TryParse(dr["TaxRate"].ToString(), out tempTaxRate))
                        {
                            return Tuple.Create(false, "原TaxRate数据格式错误，无法保留两位小数");
                        }
                        if (Math.Round(tempTaxRate, 2) != tempTaxRate)
                        {
                            return Tuple.Create(false, "原TaxRate必须为最多2位小数");
                        }
                        taxRate = tempTaxRate;
                    }
                    // TranAmites here is TranAmount minus TaxRate, and TranTaxes applies the rate
                    // to it; both are stored unformatted. 1000 minus 50 gives 950, and at 0.13
                    // TranTaxes is 123.5. F5Taskinfo, which runs after the update, computes
                    // TranAmites as TranAmount plus TaxRate and writes that when the stored value
                    // differs.
                    double tranAmites = tranAmountDouble - taxRate;
                    double tranTaxes = tranAmites * tranTaxRateDouble;
                    saveHashtable["TranAmites"] = tranAmites;
                    editHashtable["TranAmites"] = dr["TranAmites"].ToString();
                    saveHashtable["TranTaxes"] = tranTaxes;
                    editHashtable["TranTaxes"] = dr["TranTaxes"].ToString();
                }
                // 安全解析 InvoiceIn
                if (saveHashtable.ContainsKey("InvoiceIn"))
                {
                    // InvoiceIn must parse and have at most two decimals. The parsed double then
                    // replaces the string in saveHashtable.
                    if (!double.TryParse(saveHashtable["InvoiceIn"].ToString(), out double invoiceIn))
                    {
                        return Tuple.Create(false, "原TaxRate数据格式错误，无法保留两位小数");
                    }
                    if (Math.Round(invoiceIn, 2) != invoiceIn)
                    {
                        return Tuple.Create(false, "原TaxRate必须为最多2位小数");
                    }
                    saveHashtable["InvoiceIn"] = invoiceIn;
                    editHashtable["InvoiceIn"] = dr["InvoiceIn"].ToString();
                }
                // 记录操作修改用户
                saveHashtable["UpdateTime"] = now.ToString("yyyy-MM-dd HH:mm:ss");
                saveHashtable["UpdateUserID"] = AppContext.Instance.UserId;
                saveHashtable["UpdaterID"] = AppContext.Instance.UserName;
                saveHashtable["OpType"] = "edit";
                saveHashtable["EditSource"] = dict["EditSource"].ToString();
                // 回滚用的原值
                editHashtable["UpdateTime"] = dr["UpdateTime"].ToString();
                editHashtable["UpdateUserID"] = dr["UpdateUserID"].ToString();
                editHashtable["UpdaterID"] = dr["UpdaterID"].ToString();
                editHashtable["OpType"] = dr["OpType"].ToString();
                editHashtable["EditSource"] = dr["EditSource"].ToString();

                // 生成SQL语句
                string[] keySkip = { "ID" };
                // ID is skipped when saveHashtable is turned into SET items, so only the WHERE
                // clause selects the row.
                List<string> fieldValueset = FennedexMethod.CMod.cToSqlset(saveHashtable, keySkip);
                string sqlUptas = $"update tblYs set {string.Join(",", fieldValueset.ToArray())} where ID='{EscapeSql(dict["ID"])}'";
                string editStamp = now.ToString("yyyyMMddHHmmssfff");
                // The snapshot insert is queued before the update, so tblYsDatalog receives the
                // row as it was before this edit. It is stamped with editStamp to the millisecond
                // so the rollback can find it.
                string sqlUptws = $"insert into tblYsDatalog select '{editStamp}' EditEndTime,* from tblYs where ID='{EscapeSql(dict["ID"])}';";
                List<string> saveRecord = new List<string>();
                saveRecord.Add(sqlUptws);
                saveRecord.Add(sqlUptas);
                // 执行更新
                OperationResult<bool> status = csql.Edit(saveRecord);
                if (status.Success)
                {
                    // 重算任务信息
                    Tuple<bool, string> taskResult = F5Taskinfo(dict["ID"].ToString(), "YsTaskEdit");
                    if (!taskResult.Item1)
                    {
                        // 回滚相关修改
                        List<string> rollbackSql = new List<string>();
                        rollbackSql.Add($"update tblYs set {string.Join(",", FennedexMethod.CMod.cToSqlset(editHashtable, keySkip).ToArray())} where ID='{EscapeSql(dict["ID"])}'");
                        rollbackSql.Add($"delete from tblYsDatalog where ID='{EscapeSql(dict["ID"])}' and EditEndTime='{editStamp}'");
                        csql.Edit(rollbackSql);
                        return Tuple.Create(false, taskResult.Item2);
                    }
                    return Tuple.Create(true, "");
                }
                else
                {
                    return Tuple.Create(false, status.Message);
                }
            }
            catch (Exception ex)
            {
                return Tuple.Create(false, ex.Message);
            }
        }
        /// <summary>
        /// 应收发票新增
        /// </summary>
        /// <param name="dict">字段字典，包含 invoJsonData</param>
        /// <returns>Item1:true 成功，false 失败；Item2:错误信息</returns>
        public Tuple<bool, string> YsInvoiceAdd(Dictionary<string, string> dict)
        {
            // Appends a batch of invoices from invoJsonData to one task after checking each row,
            // duplicate codes and the running total, then refreshes the task through F5Taskinfo.
            try
            {
                // 检查字段字典是否有效
                if (dict == null || dict.Count == 0)
                {
                    return Tuple.Create(false, "字段字典不能为空");
                }

                // 验证必填字段
                string[] requiredFields = { "ID", "invoJsonData" };
                foreach (var field in requiredFields)
                {
                    if (!dict.ContainsKey(field) || string.IsNullOrWhiteSpace(dict[field]))
                    {
                        return Tuple.Create(false, $"{field}为必填字段且不能为空");
                    }
                }

                // 查询应收任务表
                List<string> sqlList = new List<string>();
                // Both queries go in one call. The task comes back as Tables[0] and all its
                // invoices as Tables[1].
                sqlList.Add($"select * from tblYs where ID='{EscapeSql(dict["ID"])}'");
                sqlList.Add($"select * from tblYsInvoice where FID='{EscapeSql(dict["ID"])}'");
                var queryResult = csql.Query(sqlList);
                if (!queryResult.Success)
                {
                    return Tuple.Create(false, "查询记录失败");
                }
                DataTable dtYs = queryResult.Data.Tables[0];
                DataTable dtInvoi = queryResult.Data.Tables[1];
                if (dtYs.Rows.Count == 0)
                {
                    return Tuple.Create(false, "应收信息不存在");
                }
                // Invoices may be added only while SupSta is 0 or 1. Any other value, such as 2 or
                // 3, is refused.
                if (dtYs.Rows[0]["SupSta"].ToString() != "1" && dtYs.Rows[0]["SupSta"].ToString() != "0")
                {
                    return Tuple.Create(false, "此状态不允许新增发票");
                }

                // 计算已有发票总额
                double realTranAmount = 0;
                if (dtInvoi.Rows.Count > 0)
                {
                    // Sums the amounts of invoices whose SupSta is not 2, counting a null SupSta
                    // as included. If every row is excluded, Compute yields DBNull, its text is
                    // empty, TryParse fails and realTranAmount stays 0.
                    double.TryParse(dtInvoi.Compute("Sum(InvoiomTranAmount)", "isnull(SupSta,'')<>'2'").ToString(), out realTranAmount); // 作废发票不计入
                }

                // 解析发票明细
                DataTable dtJson = FennedexMethod.CMod.cJsonToDatatable(dict["invoJsonData"]);
                double tranAmount = 0;
                var existingSerialNumbers = new List<string>();
                for (int i = 0; i < dtJson.Rows.Count; i++)
                {
                    DataRow item = dtJson.Rows[i];
                    // itemFields gives the label shown in the message for the field at the same
                    // index in requiredItemFields, so the two arrays must stay in step.
                    string[] requiredItemFields = { "InvoiceSN", "InvoicCode", "InvoiceTime", "InvoiomTranAmount", "InvoiomTranTax" };
                    string[] itemFields = { "发票序号", "发票代码", "开票日期", "未税金额", "税额" };
                    foreach (var field in requiredItemFields)
                    {
                        if (!dtJson.Columns.Contains(field) || item[field] == DBNull.Value || string.IsNullOrWhiteSpace(item[field].ToString()))
                        {
                            return Tuple.Create(false, string.Format("第 {0} 條發票記錄，缺少必填字段: {1}", i + 1, itemFields[Array.IndexOf(requiredItemFields, field)]));
                        }
                    }
                    // The untaxed amount must be numeric with at most two decimals. Both failures
                    // use the same message.
                    if (!double.TryParse(item["InvoiomTranAmount"].ToString(), out double invoiomTranAmount))
                    {
                        return Tuple.Create(false, string.Format("第 {0} 條發票記錄，未稅金額必須為數字", i + 1));
                    }
                    if (Math.Round(invoiomTranAmount, 2) != invoiomTranAmount)
                    {
                        return Tuple.Create(false, string.Format("第 {0} 條發票記錄，未稅金額必須為數字", i + 1));
                    }
                    if (!DateTime.TryParse(item["InvoiceTime"].ToString(), out DateTime invoiceTimeParsed))
                    {
                        return Tuple.Create(false, string.Format("第 {0} 條發票記錄，開票日期日期必須为日期", i + 1));
                    }
                    // InvoicCode must be unique within the batch and against every stored invoice
                    // of the task. The stored check includes rows with SupSta 2, which the sum
                    // above ignores.
                    if (existingSerialNumbers.IndexOf(item["InvoicCode"].ToString()) >= 0)
                    {
                        return Tuple.Create(false, string.Format("第 {0} 條發票記錄，發票序號与当前明细中的其他发票重复", i + 1));
                    }
                    existingSerialNumbers.Add(item["InvoicCode"].ToString());

                    // The code is escaped before it goes into the DataTable filter, because Select
                    // parses the string as an expression.
                    if (dtInvoi.Select(string.Format("InvoicCode='{0}'", EscapeSql(item["InvoicCode"]))).Length != 0)
                    {
                        return Tuple.Create(false, string.Format("第 {0} 條發票記錄，發票序號与当前明细中的其他发票重复", i + 1));
                    }
                    tranAmount += invoiomTranAmount;
                }
                // A batch totalling 0 or less is refused. This also catches negative amounts
                // cancelling out positive ones.
                if (tranAmount <= 0)
                {
                    return Tuple.Create(false, "总金额必须大于0");
                }
                // The cap is the task's TranAmites. With 600 already invoiced, a batch of 300 and
                // TranAmites of 800, the 900 total is refused.
                if (realTranAmount + tranAmount > double.Parse(dtYs.Rows[0]["TranAmites"].ToString()))
                {
                    return Tuple.Create(false, "发票总金额超过订单总金额");
                }

                // 生成批量插入 SQL
                DateTime now = DateTime.Now;
                List<string> sqlInsert = new List<string>();
                // Values are appended in the same order as the column list of the insert below, 15
                // for each row, and SupSta is 1 for every new invoice. CANCEL_NOTE is read with
                // the indexer, so the key must be present.
                foreach (DataRow item in dtJson.Rows)
                {
                    var saveHashtable = new List<string>();
                    saveHashtable.Add("1");
                    saveHashtable.Add(dict["ID"]);
                    saveHashtable.Add(item["InvoiceSN"].ToString());
                    saveHashtable.Add(item["InvoicCode"].ToString());
                    saveHashtable.Add(DateTime.Parse(item["InvoiceTime"].ToString()).ToString("yyyy-MM-dd"));
                    saveHashtable.Add(item["InvoiomTranAmount"].ToString());
                    saveHashtable.Add(item["InvoiomTranTax"].ToString());
                    saveHashtable.Add(dict["CANCEL_NOTE"].ToString());
                    saveHashtable.Add(AppContext.Instance.UserName);
                    saveHashtable.Add(AppContext.Instance.UserId);
                    saveHashtable.Add(now.ToString("yyyy-MM-dd HH:mm:ss"));
                    saveHashtable.Add(AppContext.Instance.UserName);
                    saveHashtable.Add(AppContext.Instance.UserId);
                    saveHashtable.Add(now.ToString("yyyy-MM-dd HH:mm:ss"));
                    saveHashtable.Add("add");
                    // Every value is escaped and quoted, so each invoice becomes one parenthesised
                    // tuple of a single multi-row insert.
                    sqlInsert.Add("('" + string.Join("','", saveHashtable.ConvertAll(v => EscapeSql(v)).ToArray()) + "')");
                }

                // 执行批量插入
                string sqlInsertBatch = "insert into tblYsInvoice(SupSta,FID,InvoiceSN,InvoicCode,InvoiceTime,InvoiomTranAmount,InvoiomTranTax,CANCEL_NOTE,CreaterID,CreateUserID,CreateTime,UpdaterID,UpdateUserID,UpdateTime,OpType) values " + string.Join(",", sqlInsert.ToArray());
                // The whole batch runs as one statement.
                var status = csql.Edit(sqlInsertBatch);
                if (status.Success)
                {
                    // 重算任务信息
                    Tuple<bool, string> taskResult = F5Taskinfo(dict["ID"].ToString(), "YsInvoiceAdd");
                    if (!taskResult.Item1)
                    {
                        // 回滚发票新增
                        List<string> rollbackSql = new List<string>();
                        // The new rows share the FID, the CreateTime text built from now and the
                        // user's CreateUserID, and the rollback delete selects them by these three
                        // values.
                        rollbackSql.Add($"delete from tblYsInvoice where FID='{EscapeSql(dict["ID"])}' and CreateTime='{now.ToString("yyyy-MM-dd HH:mm:ss")}' and CreateUserID='" + EscapeSql(AppContext.Instance.UserId) + "'");
                        csql.Edit(rollbackSql);
                        return Tuple.Create(false, taskResult.Item2);
                    }
                    return Tuple.Create(true, "");
                }
                else
                {
                    return Tuple.Create(false, status.Message);
                }
            }
            catch (Exception ex)
            {
                return Tuple.Create(false, ex.Message);
            }
        }
        /// <summary>
        /// 应收发票修改
        /// </summary>
        /// <param name="dict">字段字典，包含 invoJsonData</param>
        /// <returns>Item1:true 成功，false 失败；Item2:错误信息</returns>
        public Tuple<bool, string> YsInvoiceEdit(Dictionary<string, string> dict)
        {
            // Applies per-invoice changes from invoJsonData to existing invoice rows of one task.
            // Only rows that differ are logged and updated, and matching undo statements are
            // collected in saveTo.
            try
            {
                // 检查字段字典是否有效
                if (dict == null || dict.Count == 0)
                {
                    return Tuple.Create(false, "字段字典不能为空");
                }
                // 验证必填字段
                string[] requiredFields = { "ID", "invoJsonData" };
                foreach (var field in requiredFields)
                {
                    if (!dict.ContainsKey(field) || string.IsNullOrWhiteSpace(dict[field]))
                    {
                        return Tuple.Create(false, $"{field}为必填字段且不能为空");
                    }
                }
                // 查询应收任务表和发票信息
                List<string> sqlList = new List<string>();
                sqlList.Add($"select * from tblYs where ID='{EscapeSql(dict["ID"])}'");
                sqlList.Add($"select * from tblYsInvoice where FID='{EscapeSql(dict["ID"])}'");
                var queryResult = csql.Query(sqlList);
                if (!queryResult.Success)
                {
                    return Tuple.Create(false, "查询记录失败");
                }
                DataTable dtYs = queryResult.Data.Tables[0];
                DataTable dtInvoi = queryResult.Data.Tables[1];
                if (dtYs.Rows.Count == 0)
                {
                    return Tuple.Create(false, "应收信息不存在");
                }
                // Edits are refused once the task's SupSta is 3. Other states allow them.
                if (dtYs.Rows[0]["SupSta"].ToString() == "3")
                {
                    return Tuple.Create(false, "此状态不允许新增发票");
                }
                // 计算已有发票总额
                double realTranAmount = 0;
                // Starts from the sum of stored invoices whose SupSta is not 2. Changed rows
                // adjust this figure further down.
                if (dtInvoi.Rows.Count > 0)
                {
                    for (int i = 0; i < dtInvoi.Rows.Count; i++)
                    {
                        DataRow item = dtInvoi.Rows[i];
                        if (item["SupSta"].ToString() != "2")
                        {
                            realTranAmount += double.Parse(item["InvoiomTranAmount"].ToString());
                        }
                    }
                }
                // 解析 invoJsonData
                DataTable dtJson = FennedexMethod.CMod.cJsonToDatatable(dict["invoJsonData"]);
                var existingSerialNumbers = new List<string>();
                // sqlList is reused for the write statements. saveTo gathers the undo statements
                // in the same per-invoice order.
                sqlList.Clear();
                List<string> saveTo = new List<string>();
                DateTime now = DateTime.Now;
                for (int i = 0; i < dtJson.Rows.Count; i++)
                {
                    DataRow item = dtJson.Rows[i];
                    // 验证必填字段
                    string[] requiredItemFields = { "ID", "SupSta", "InvoiceSN", "InvoicCode", "InvoiceTime", "InvoiomTranAmount", "InvoiomTranTax" };
                    string[] itemFields = { "ID", "数据源", "发票序号", "发票代码", "开票日期", "未税金额", "税额" };
                    foreach (var field in requiredItemFields)
                    {
                        if (!dtJson.Columns.Contains(field) || item[field] == DBNull.Value || string.IsNullOrWhiteSpace(item[field].ToString()))
                        {
                            return Tuple.Create(false, string.Format("第 {0} 條發票記錄，缺少必填字段: {1}", i + 1, itemFields[Array.IndexOf(requiredItemFields, field)]));
                        }
                    }
                    if (!double.TryParse(item["InvoiomTranAmount"].ToString(), out double invoiomTranAmount))
                    {
                        return Tuple.Create(false, string.Format("第 {0} 條發票記錄，未稅金額必須為數字", i + 1));
                    }
                    if (Math.Round(invoiomTranAmount, 2) != invoiomTranAmount)
                    {
                        return Tuple.Create(false, string.Format("第 {0} 條發票記錄，未稅金額必須為數字", i + 1));
                    }
                    if (!DateTime.TryParse(item["InvoiceTime"].ToString(), out DateTime invoiceTimeParsed))
                    {
                        return Tuple.Create(false, string.Format("第 {0} 條發票記錄，開票日期日期必須为日期", i + 1));
                    }
                    // Codes must be unique within the batch. The stored-row check below excludes
                    // the row's own ID, so an invoice may keep its existing code.
                    if (existingSerialNumbers.IndexOf(item["InvoicCode"].ToString()) >= 0)
                    {
                        return Tuple.Create(false, string.Format("第 {0} 條發票記錄，發票序號与当前明细中的其他发票重复", i + 1));
                    }
                    existingSerialNumbers.Add(item["InvoicCode"].ToString());

                    DataRow[] invrows = dtInvoi.Select(string.Format("InvoicCode='{0}' and ID<>'{1}'", EscapeSql(item["InvoicCode"]), EscapeSql(item["ID"])));
                    if (invrows.Length != 0)
                    {
                        return Tuple.Create(false, string.Format("第 {0} 條發票記錄，發票序號与当前明细中的其他发票重复", i + 1));
                    }
                    // The row must match a stored invoice of this task by ID, otherwise the whole
                    // edit stops before anything is written.
                    invrows = dtInvoi.Select("ID='" + EscapeSql(item["ID"]) + "'");
                    if (invrows.Length == 0)
                    {
                        return Tuple.Create(false, string.Format("第 {0} 條發票記錄，当前任务不存在该发票，无法修改", i + 1));
                    }
                    // 记录修改字段与回滚字段
                    List<string> saveRecord = new List<string>();
                    List<string> rollbackRecord = new List<string>();
                    // Compares every field except ID against the stored row. Each difference adds
                    // a SET item plus a matching item that restores the old value.
                    foreach (string fkey in requiredItemFields)
                    {
                        if (fkey == "ID")
                        {
                            continue;
                        }
                        // InvoiceTime is compared by calendar date only, so a different time part
                        // alone is not a change. When the date differs, the submitted text is
                        // written as received.
                        if (fkey == "InvoiceTime")
                        {
                            DateTime oldTime = DateTime.Parse(invrows[0]["InvoiceTime"].ToString());
                            DateTime newTime = DateTime.Parse(item[fkey].ToString());
                            if (oldTime.ToString("yyyy-MM-dd") != newTime.ToString("yyyy-MM-dd"))
                            {
                                saveRecord.Add(string.Format("InvoiceTime='{0}'", EscapeSql(item[fkey])));
                                rollbackRecord.Add("InvoiceTime='" + EscapeSql(invrows[0][fkey]) + "'");
                            }
                        }
                        else if (item[fkey].ToString() != invrows[0][fkey].ToString())
                        {
                            saveRecord.Add(string.Format("{0}='{1}'", fkey, EscapeSql(item[fkey])));
                            rollbackRecord.Add(fkey + "='" + EscapeSql(invrows[0][fkey]) + "'");
                        }
                    }
                    // CANCEL_NOTE comes from dict, not from the row, so one note applies to every
                    // changed invoice in the batch. It is compared only when the key is present.
                    if (dict.ContainsKey("CANCEL_NOTE") && dict["CANCEL_NOTE"].ToString() != invrows[0]["CANCEL_NOTE"].ToString())
                    {
                        saveRecord.Add("CANCEL_NOTE='" + EscapeSql(dict["CANCEL_NOTE"]) + "'");
                        rollbackRecord.Add("CANCEL_NOTE='" + EscapeSql(invrows[0]["CANCEL_NOTE"]) + "'");
                    }
                    // Only rows with a real change get audit fields, a snapshot and an update. In
                    // that case EditSource is read with the indexer, so the key must be present.
                    if (saveRecord.Count > 0)
                    {
                        saveRecord.Add("UpdaterID='" + EscapeSql(AppContext.Instance.UserName) + "'");
                        saveRecord.Add("UpdateUserID='" + EscapeSql(AppContext.Instance.UserId) + "'");
                        saveRecord.Add("UpdateTime='" + now.ToString("yyyy-MM-dd HH:mm:ss") + "'");
                        saveRecord.Add("OpType='edit'");
                        saveRecord.Add("EditSource='" + EscapeSql(dict["EditSource"]) + "'");
                        rollbackRecord.Add("UpdaterID='" + EscapeSql(invrows[0]["UpdaterID"]) + "'");
                        rollbackRecord.Add("UpdateUserID='" + EscapeSql(invrows[0]["UpdateUserID"]) + "'");
                        rollbackRecord.Add("UpdateTime='" + EscapeSql(invrows[0]["UpdateTime"]) + "'");
                        rollbackRecord.Add("OpType='" + EscapeSql(invrows[0]["OpType"]) + "'");
                        rollbackRecord.Add("EditSource='" + EscapeSql(invrows[0]["EditSource"]) + "'");
                        // Appending the row index keeps stamps distinct when several invoices
                        // change under the same now; the first two rows get suffixes 0 and 1.
                        string editStamp = now.ToString("yyyyMMddHHmmssfff") + i.ToString();
                        string invoiceId = EscapeSql(item["ID"]);
                        // The snapshot comes before the update, so tblYsInvoiceDatalog keeps the
                        // row as it was. saveTo holds the reverse pair: restore the values, then
                        // remove that snapshot.
                        sqlList.Add($"insert into tblYsInvoiceDatalog select '{editStamp}' EditEndTime,* from tblYsInvoice where ID='{invoiceId}'");
                        sqlList.Add($"update tblYsInvoice set {string.Join(",", saveRecord.ToArray())} where ID='{invoiceId}'");
                        saveTo.Add($"update tblYsInvoice set {string.Join(",", rollbackRecord.ToArray())} where ID='{invoiceId}'");
                        saveTo.Add($"delete from tblYsInvoiceDatalog where ID='{invoiceId}' and EditEndTime='{editStamp}'");
                        // Swaps the stored amount for the submitted one in the running total. With
                        // 1000 stored and one invoice going from 300 to 450, the total becomes
                        // 1150.
                        realTranAmount -= double.Parse(invrows[0]["InvoiomTranAmount"].ToString());
                        realTranAmount += invoiomTranAmount;
                    }
                }
                // No row differed, so nothing is written and the call reports 无更改 before the total
                // check.
                if (sqlList.Count == 0)
                {
                    return Tuple.Create(true, "无更改");
                }
                // Here the cap is the task's TranAmount, compared with the adjusted total of the
                // invoices whose SupSta is not 2.
                if (realTranAmount > double.Parse(dtYs.Rows[0]["TranAmount"].ToString()))
                {
                    return Tuple.Create(false, "发票总金额超过订单总金额");
                }
                // 执行编辑
                var status = csql.Edit(sqlList);
                if (status.Success)
                {
                    // 重算任务信息
                    Tuple<bool, string> taskResult = F5Taskinfo(dict["ID"].ToString(), "YsInvoiceEdit");
                    if (!taskResult.Item1)
                    {
                        // 回滚发票修改
                        csql.Edit(saveTo);
                        return Tuple.Create(false, taskResult.Item2);
                    }
                    return Tuple.Create(true, "");
                }
                else
                {
                    return Tuple.Create(false, status.Message);
                }
            }
            catch (Exception ex)
            {
                return Tuple.Create(false, ex.Message);
            }
        }

        /// <summary>
        /// 任务单维护执行操作
        /// </summary>
        /// <param name="dict">数据字典，包括：ID，ColB，ColD，ColF，ColI，CANCEL_NOTE</param> 
        /// <returns>Item1:true 成功，false 失败；Item2:错误信息</returns>
        public Tuple<bool, string> YsdoMAdd(Dictionary<string, string> dict)
        {
            // Adds one execution record to tblYsdoM for a task from ColB, ColD, ColF and ColI,
            // then refreshes the task.
            try
            {
                // 检查字段字典是否有效
                if (dict == null || dict.Count == 0)
                {
                    return Tuple.Create(false, "字段字典不能为空");
                }
                // 验证必要字段
                string[] requiredFields = { "ID", "ColB", "ColD", "ColF", "ColI" };
                foreach (var field in requiredFields)
                {
                    if (!dict.ContainsKey(field) || string.IsNullOrWhiteSpace(dict[field]))
                    {
                        return Tuple.Create(false, $"{field}为必填字段且不能为空");
                    }
                }

                // ColB must parse as a date and becomes DoDate in yyyy-MM-dd.
                if (!DateTime.TryParse(dict["ColB"], out DateTime taskDateParse))
                {
                    return Tuple.Create(false, "ColB必须为日期");
                }
                // ColF becomes DoAmount and must be positive with at most two decimals. ColI
                // becomes DoTaxRate and must be positive with at most four.
                if (!double.TryParse(dict["ColF"], out double tranTaxesParse) || tranTaxesParse <= 0)
                {
                    return Tuple.Create(false, "ColF必须为大于0的小数");
                }
                if (Math.Round(tranTaxesParse, 2) != tranTaxesParse)
                {
                    return Tuple.Create(false, "ColF必须为最多2位小数，如 100.50 表示¥1.005亿");
                }
                if (!decimal.TryParse(dict["ColI"], out decimal tranTaxRateParse) || tranTaxRateParse <= 0)
                {
                    return Tuple.Create(false, "ColI必须为大于0的小数，如 0.1300 表示13%");
                }

                if (Math.Round(tranTaxRateParse, 4) != tranTaxRateParse)
                {
                    return Tuple.Create(false, "TranTaxRate必须为最多4位小数，如 0.1300 表示13%");
                }
                List<string> sqlList = new List<string>();
                sqlList.Add($"select * from tblYs where ID='{EscapeSql(dict["ID"])}'");
                sqlList.Add($"select * from tblYsdoM where FID='{EscapeSql(dict["ID"])}'");
                var result = csql.Query(sqlList);
                if (!result.Success)
                {
                    return Tuple.Create(false, "查询记录失败");
                }
                DataTable dt = result.Data.Tables[0];
                DataTable dt2 = result.Data.Tables[1];
                if (dt.Rows.Count == 0)
                {
                    return Tuple.Create(false, "应收信息不存在");
                }
                // Records can be added only while the task's DoSta is 0 or 1.
                if (dt.Rows[0]["DoSta"].ToString() != "1" && dt.Rows[0]["DoSta"].ToString() != "0")
                {
                    return Tuple.Create(false, "订单状态不允许新增");
                }
                double doAmount = 0;
                if (dt2.Rows.Count > 0)
                {
                    // Sums DoAmount over every stored record of the task, with no status filter.
                    doAmount = double.Parse(dt2.Compute("Sum(DoAmount)", "").ToString());
                }
                // The cap is TranAmites. With 700 recorded, a new 200 and TranAmites of 850, the
                // 900 total is refused.
                if (doAmount + tranTaxesParse > double.Parse(dt.Rows[0]["TranAmites"].ToString()))
                {
                    return Tuple.Create(false, "新增金额已大于应收总金额");
                }
                DateTime now = DateTime.Now;
                Hashtable saveHashtable = new Hashtable();
                // This SupSta belongs to the new record, not to the task, and starts at 1.
                saveHashtable["SupSta"] = "1";
                saveHashtable["FID"] = dict["ID"];
                saveHashtable["DoDate"] = DateTime.Parse(dict["ColB"]).ToString("yyyy-MM-dd");
                saveHashtable["DoCode"] = dict["ColD"];
                saveHashtable["DoAmount"] = dict["ColF"];
                saveHashtable["DoTaxRate"] = dict["ColI"];
                // DoTax is DoAmount times the rate, rounded to two places, so 1000.00 at 0.13
                // gives 130.00. The decimal rate is converted to double for the multiplication.
                saveHashtable["DoTax"] = Math.Round(tranTaxesParse * (double)tranTaxRateParse, 2).ToString("F2");
                // Copies the task's DocDate onto the record.
                saveHashtable["YsDocDate"] = dt.Rows[0]["DocDate"].ToString();
                // CANCEL_NOTE is optional here and left out when missing or blank.
                if (dict.ContainsKey("CANCEL_NOTE") && !string.IsNullOrWhiteSpace(dict["CANCEL_NOTE"]))
                {
                    saveHashtable["CANCEL_NOTE"] = dict["CANCEL_NOTE"];
                }
                saveHashtable["CreaterID"] = AppContext.Instance.UserName;
                saveHashtable["CreateUserID"] = AppContext.Instance.UserId;
                saveHashtable["CreateTime"] = now.ToString("yyyy-MM-dd HH:mm:ss");
                saveHashtable["UpdaterID"] = AppContext.Instance.UserName;
                saveHashtable["UpdateUserID"] = AppContext.Instance.UserId;
                saveHashtable["UpdateTime"] = now.ToString("yyyy-MM-dd HH:mm:ss");
                saveHashtable["OpType"] = "add";
                // 执行数据库插入
                string sqlInsert = FennedexMethod.CMod.cToSqlint(saveHashtable, "tblYsdoM");
                var saveResult = csql.Edit(sqlInsert);
                if (saveResult.Success)
                {
                    // 重算任务信息
                    Tuple<bool, string> taskResult = F5Taskinfo(dict["ID"].ToString(), "YsdoMAdd");
                    if (!taskResult.Item1)
                    {
                        // 回滚执行记录新增
                        List<string> rollbackSql = new List<string>();
                        // The rollback selects the new record by FID, the CreateTime text and the
                        // current user, the same values written above.
                        rollbackSql.Add($"delete from tblYsdoM where FID='{EscapeSql(dict["ID"])}' and CreateTime='{now.ToString("yyyy-MM-dd HH:mm:ss")}' and CreateUserID='" + EscapeSql(AppContext.Instance.UserId) + "'");
                        csql.Edit(rollbackSql);
                        return Tuple.Create(false, taskResult.Item2);
                    }
                    return Tuple.Create(true, "");
                }
                else
                {
                    return Tuple.Create(false, saveResult.Message);
                }
            }
            catch (Exception ex)
            {
                return Tuple.Create(false, ex.Message);
            }
        }
        /// <summary>
        /// 任务单维护执行操作修改
        /// </summary>
        ///<param name="dict">数据字典，包括：ID，FID，SupSta，ColB，ColD，ColF，ColI，CANCEL_NOTE，EditSource</param> 
        /// <returns>Item1:true 成功，false 失败；Item2:错误信息</returns>
        public Tuple<bool, string> YsdoMEdit(Dictionary<string, string> dict)
        {
            // Edits one execution record, identified by ID under the task FID, writing only fields
            // whose submitted value differs from the stored one.
            try
            {
                // 检查字段字典是否有效
                if (dict == null || dict.Count == 0)
                {
                    return Tuple.Create(false, "字段字典不能为空");
                }
                // 验证必要字段
                string[] requiredFields = { "ID", "FID", "SupSta", "ColB", "ColD", "ColF", "ColI" };
                foreach (var field in requiredFields)
                {
                    if (!dict.ContainsKey(field) || string.IsNullOrWhiteSpace(dict[field]))
                    {
                        return Tuple.Create(false, $"{field}为必填字段且不能为空");
                    }
                }

                if (!DateTime.TryParse(dict["ColB"], out DateTime taskDateParse))
                {
                    return Tuple.Create(false, "ColB必须为日期");
                }
                if (!double.TryParse(dict["ColF"], out double tranTaxesParse) || tranTaxesParse <= 0)
                {
                    return Tuple.Create(false, "ColF必须为大于0的小数");
                }
                if (Math.Round(tranTaxesParse, 2) != tranTaxesParse)
                {
                    return Tuple.Create(false, "ColF必须为最多2位小数，如 100.50 表示¥1.005亿");
                }
                if (!decimal.TryParse(dict["ColI"], out decimal tranTaxRateParse) || tranTaxRateParse <= 0)
                {
                    return Tuple.Create(false, "ColI必须为大于0的小数，如 0.1300 表示13%");
                }

                if (Math.Round(tranTaxRateParse, 4) != tranTaxRateParse)
                {
                    return Tuple.Create(false, "TranTaxRate必须为最多4位小数，如 0.1300 表示13%");
                }
                List<string> sqlList = new List<string>();
                // Three result sets come back: the task, the record being edited, and all records
                // of the task for the running DoAmount total.
                sqlList.Add($"select * from tblYs where ID='{EscapeSql(dict["FID"])}'");
                sqlList.Add($"select * from tblYsdoM where ID='{EscapeSql(dict["ID"])}'");
                sqlList.Add($"select * from tblYsdoM where FID='{EscapeSql(dict["FID"])}'");
                var result = csql.Query(sqlList);
                if (!result.Success)
                {
                    return Tuple.Create(false, "查询记录失败");
                }
                DataTable dt = result.Data.Tables[0];
                DataTable dt2 = result.Data.Tables[1];
                if (dt.Rows.Count == 0)
                {
                    return Tuple.Create(false, "应收信息不存在");
                }
                double invoTaxes = 0;
                if (dt2.Rows.Count > 0)
                {
                    // The sum covers every record of the task, including the one being edited. Its
                    // stored amount is taken out again in the ColF check below.
                    invoTaxes = double.Parse(result.Data.Tables[2].Compute("Sum(DoAmount)", "").ToString()); // 该任务全部执行记录
                }
                // If no record has this ID, Rows[0] throws and the catch returns the exception
                // message.
                DataRow dr = dt2.Rows[0];
                List<string> fieldList = new List<string> { "SupSta", "ColB", "ColD", "ColF", "ColI", "CANCEL_NOTE", "EditSource" };
                DateTime now = DateTime.Now;
                Hashtable saveHashtable = new Hashtable();
                Hashtable editHashtable = new Hashtable();
                sqlList.Clear();
                foreach (var key in dict.Keys)
                {
                    // Maps the Col keys to their columns: ColB to DoDate, ColD to DoCode, ColF to
                    // DoAmount and ColI to DoTaxRate. Other listed keys keep their own names.
                    string col = key == "ColB" ? "DoDate" : key == "ColD" ? "DoCode" : key == "ColF" ? "DoAmount" : key == "ColI" ? "DoTaxRate" : key;
                    // Comparison is by text against the stored value, and a differing value is
                    // stored as received. EditSource is in the list, so a new EditSource alone
                    // counts as a change.
                    if (key != "ID" && fieldList.IndexOf(key) != -1 && dict[key].ToString() != dr[col].ToString())
                    {
                        saveHashtable[col] = dict[key];
                        editHashtable[col] = dr[col];
                        // Replaces this record's stored amount with the new one in the task total.
                        // With 700 recorded, 200 of it here, a new 350 gives 850, which is refused
                        // when TranAmites is 800.
                        if (key == "ColF" && invoTaxes - double.Parse(dr["DoAmount"].ToString()) + double.Parse(dict["ColF"].ToString()) > double.Parse(dt.Rows[0]["TranAmites"].ToString()))
                        {
                            return Tuple.Create(false, "新增金额已大于应收总金额");
                        }
                    }
                }
                // DoTax follows when either input changed, using the submitted ColF and ColI, so
                // 350 at 0.13 gives 45.50.
                if (saveHashtable.ContainsKey("DoAmount") || saveHashtable.ContainsKey("DoTaxRate"))
                {
                    saveHashtable["DoTax"] = Math.Round(tranTaxesParse * (double)tranTaxRateParse, 2).ToString("F2");
                    editHashtable["DoTax"] = dr["DoTax"];
                }
                // Nothing differs, so the call returns success with 无更改 and writes nothing.
                if (saveHashtable.Count == 0)
                {
                    return Tuple.Create(true, "无更改");
                }
                saveHashtable["UpdaterID"] = AppContext.Instance.UserName;
                saveHashtable["UpdateUserID"] = AppContext.Instance.UserId;
                saveHashtable["UpdateTime"] = now.ToString("yyyy-MM-dd HH:mm:ss");
                saveHashtable["OpType"] = "edit";
                // EditSource is read with the indexer and overwrites any value set in the loop, so
                // the key must be present.
                saveHashtable["EditSource"] = dict["EditSource"].ToString();
                editHashtable["UpdaterID"] = dr["UpdaterID"].ToString();
                editHashtable["UpdateUserID"] = dr["UpdateUserID"].ToString();
                editHashtable["UpdateTime"] = dr["UpdateTime"].ToString();
                editHashtable["OpType"] = dr["OpType"].ToString();
                editHashtable["EditSource"] = dr["EditSource"].ToString();
                string[] keySkip = { "ID" };
                List<string> fieldValueset = FennedexMethod.CMod.cToSqlset(saveHashtable, keySkip);
                string editStamp = now.ToString("yyyyMMddHHmmssfff");
                // Snapshot first, then update, both in one Edit call. The rollback restores
                // editHashtable and deletes the snapshot with this editStamp.
                string sqlUptws = $"insert into tblYsdoMDatalog select '{editStamp}' EditEndTime,* from tblYsdoM where ID='{EscapeSql(dict["ID"])}'";
                string sqlUptas = $"update tblYsdoM set {string.Join(",", fieldValueset.ToArray())} where ID='{EscapeSql(dict["ID"])}'";
                sqlList.Add(sqlUptws);
                sqlList.Add(sqlUptas);
                var status = csql.Edit(sqlList);
                if (status.Success)
                {
                    // 重算任务信息
                    Tuple<bool, string> taskResult = F5Taskinfo(dict["FID"].ToString(), "YsdoMEdit");
                    if (!taskResult.Item1)
                    {
                        // 回滚执行记录修改
                        List<string> rollbackSql = new List<string>();
                        rollbackSql.Add($"update tblYsdoM set {string.Join(",", FennedexMethod.CMod.cToSqlset(editHashtable, keySkip).ToArray())} where ID='{EscapeSql(dict["ID"])}'");
                        rollbackSql.Add($"delete from tblYsdoMDatalog where EditEndTime='{editStamp}' and ID='{EscapeSql(dict["ID"])}'");
                        csql.Edit(rollbackSql);
                        return Tuple.Create(false, taskResult.Item2);
                    }
                    return Tuple.Create(true, "");
                }
                else
                {
                    return Tuple.Create(false, status.Message);
                }
            }
            catch (Exception ex)
            {
                return Tuple.Create(false, ex.Message);
            }
        }
        /// <summary>
        /// 根据发票与执行记录重算应收任务的汇总金额和状态，并为有差异的任务写入日志后更新。
        /// </summary>
        /// <param name="ids">任务 ID 列表，使用分号分隔；为空时直接返回失败。</param>
        /// <param name="editsource">调用来源，写入任务的编辑来源字段。</param>
        /// <returns>Item1 为是否执行成功；Item2 在失败时返回错误信息。</returns>
        public Tuple<bool, string> F5Taskinfo(string ids, string editsource)
        {
            // For each listed task, recomputes SsAmount, TranAmites, TranTaxes, the invoice and
            // execution summaries, the remaining InvoiceOut amounts and both statuses. Only tasks
            // with a difference are written.
            try
            {
                if (ids == null || ids == "")
                {
                    return Tuple.Create(false, "字段字典不能为空");
                }
                // ids may hold several task IDs separated by semicolons. Each caller in this class
                // passes one task ID value.
                string[] taskIds = ids.Split(';');
                List<string> saveRecord = new List<string>();
                // Three result sets come back in order: the tasks, their invoices and their
                // execution records. Each is filtered by the clause cToSqlwhin returns for the ID
                // list and column.
                saveRecord.Add("select * from tblYs where " + FennedexMethod.CMod.cToSqlwhin(taskIds, "ID"));
                saveRecord.Add("select * from tblYsInvoice where " + FennedexMethod.CMod.cToSqlwhin(taskIds, "FID"));
                saveRecord.Add("select * from tblYsdoM where " + FennedexMethod.CMod.cToSqlwhin(taskIds, "FID"));
                if (csql == null)
                {
                    csql = AppContext.Instance.csql;
                }
                var result = csql.Query(saveRecord);
                if (!result.Success)
                {
                    return Tuple.Create(false, result.Message);
                }
                DataSet ds = result.Data;
                // No matching task is treated as success.
                if (ds.Tables[0].Rows.Count <= 0)
                {
                    return Tuple.Create(true, "全部执行成功");
                }
                saveRecord.Clear();
                DateTime now = DateTime.Now;
                // i numbers the tasks from 1 and offsets each snapshot stamp by that many seconds,
                // keeping EditEndTime distinct within one run. It increases for every task,
                // changed or not.
                int i = 1;
                foreach (DataRow dr in ds.Tables[0].Rows)
                {
                    List<string> fieldlist = new List<string>();
                    string taskId = dr["ID"].ToString();
                    double tranAmount = double.Parse(dr["TranAmount"].ToString());
                    double tranTaxRate = double.Parse(dr["TranTaxRate"].ToString());
                    // SsAmount is TranAmount times TranTaxRate rounded to two places, so 1000 at
                    // 0.13 gives 130. It is written only when it differs from the stored value.
                    double ssAmount = tranAmount * tranTaxRate;
                    ssAmount = Math.Round(ssAmount, 2);
                    if (ssAmount != double.Parse(dr["SsAmount"].ToString()))
                    {
                        fieldlist.Add("SsAmount='" + ssAmount.ToString() + "'");
                    }
                    double taxRate = 0;
                    // An empty or non-numeric TaxRate counts as 0.
                    if (!double.TryParse(dr["TaxRate"].ToString(), out taxRate))
                    {
                        taxRate = 0;
                    }
                    // TranAmites is TranAmount plus TaxRate, and TranTaxes applies the rate to it.
                    // 1000 plus 50 gives 1050, and at 0.13 TranTaxes is 136.5.
                    double tranAmites = tranAmount + taxRate;
                    double tranTaxes = Math.Round(tranAmites * tranTaxRate, 2);
                    if (tranAmites != double.Parse(dr["TranAmites"].ToString()))
                    {
                        fieldlist.Add("TranAmites='" + tranAmites.ToString() + "'");
                    }
                    if (tranTaxes != double.Parse(dr["TranTaxes"].ToString()))
                    {
                        fieldlist.Add("TranTaxes='" + tranTaxes.ToString() + "'");
                    }
                    double invoiceIn = 0;
                    // InvoiceIn, which defaults to 0, is added to the executed amount when
                    // deciding DoSta.
                    if (!double.TryParse(dr["InvoiceIn"].ToString(), out invoiceIn))
                    {
                        invoiceIn = 0;
                    }
                    // 发票汇总
                    string invoiceTime = string.Empty;
                    List<string> invoiceCodes = new List<string>();
                    double invoiceSum = 0;
                    double invoiceTotal = 0;
                    if (dr["InvoiceTotal"].ToString() != "")
                    {
                        invoiceTotal = double.Parse(dr["InvoiceTotal"].ToString());
                    }
                    string invoiceSta = "";
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        // Takes this task's invoices whose SupSta is not 2, sorted by InvoiceTime.
                        // invoiceTime ends as the latest date, invoiceCodes lists the distinct
                        // codes in that order, and invoiceSum totals the untaxed amounts.
                        foreach (DataRow dr2 in ds.Tables[1].Select("FID='" + EscapeSql(taskId) + "' and isnull(SupSta,'')<>'2'", "InvoiceTime"))
                        {
                            invoiceTime = dr2["InvoiceTime"].ToString();
                            if (invoiceCodes.IndexOf(dr2["InvoicCode"].ToString()) < 0)
                            {
                                invoiceCodes.Add(dr2["InvoicCode"].ToString());
                            }
                            invoiceSum += double.Parse(dr2["InvoiomTranAmount"].ToString());
                        }
                    }
                    // The invoice status has four outcomes. If no invoice remains while a total is
                    // stored, InvoiceDate, FinSolId and InvoiceTotal are cleared with status 0.
                    // Any mismatch in date, joined codes or total rewrites them, with status 1 if
                    // TranAmount exceeds the sum and 2 otherwise. A matching summary gives 0 for
                    // no invoices, 1 for partial and 2 for full.
                    if (invoiceSum == 0 && invoiceTotal != 0)
                    {
                        fieldlist.Add("InvoiceDate='',FinSolId='',InvoiceTotal='0'");
                        invoiceSta = "0";
                    }
                    else if (dr["InvoiceDate"].ToString() != invoiceTime || dr["FinSolId"].ToString() != string.Join(",", invoiceCodes.ToArray()) || invoiceTotal != invoiceSum)
                    {
                        // Invoices of 400 and 600 against a TranAmount of 1000 give InvoiceTotal
                        // 1000, FinSolId as the two codes joined by a comma, and status 2. With
                        // only the 400 invoice, the status is 1.
                        fieldlist.Add(string.Format("InvoiceDate='{0}',FinSolId='{1}',InvoiceTotal='{2}'", DateTime.Parse(invoiceTime).ToString("yyyy-MM-dd"), EscapeSql(string.Join(",", invoiceCodes.ToArray())), invoiceSum));
                        if (tranAmount > invoiceSum)
                        {
                            invoiceSta = "1";
                        }
                        else
                        {
                            invoiceSta = "2";
                        }
                    }
                    else if (tranAmount > invoiceSum)
                    {
                        invoiceSta = invoiceSum == 0 ? "0" : "1";
                    }
                    else
                    {
                        invoiceSta = "2";
                    }
                    // 执行记录汇总
                    List<string> doCodes = new List<string>();
                    string doDate = string.Empty;
                    double doAmount = 0;
                    double doTax = 0;
                    string doSta = "";
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        // Takes this task's execution records sorted by DoDate, with no status
                        // filter. It collects the distinct DoCodes, the latest DoDate, and the
                        // summed DoAmount and DoTax.
                        foreach (DataRow dr3 in ds.Tables[2].Select("FID='" + EscapeSql(taskId) + "'", "DoDate"))
                        {
                            if (doCodes.IndexOf(dr3["DoCode"].ToString()) < 0)
                            {
                                doCodes.Add(dr3["DoCode"].ToString());
                            }
                            doDate = dr3["DoDate"].ToString();
                            doAmount += double.Parse(dr3["DoAmount"].ToString());
                            doTax += double.Parse(dr3["DoTax"].ToString());
                        }
                    }
                    double oldDoAmount = 0;
                    if (dr["DoAmount"].ToString() != "")
                    {
                        oldDoAmount = double.Parse(dr["DoAmount"].ToString());
                    }
                    double oldDoTax = 0;
                    if (dr["DoTax"].ToString() != "")
                    {
                        oldDoTax = double.Parse(dr["DoTax"].ToString());
                    }
                    // When no record remains but an amount is stored, the execution columns are
                    // cleared and DoSta goes to 0. The remaining InvoiceOut and InvoiceOutTax
                    // return to the full TranAmites and TranTaxes.
                    if (doAmount == 0 && oldDoAmount != 0)
                    {
                        fieldlist.Add("DoCode='',DoDate='',DoAmount='0',DoTax='0'");
                        doSta = "0";
                        fieldlist.Add(string.Format("InvoiceOut='{0}',InvoiceOutTax='{1}'", tranAmites, tranTaxes));
                    }
                    else if (dr["DoCode"].ToString() != string.Join(",", doCodes.ToArray()) || dr["DoDate"].ToString() != doDate || oldDoAmount != doAmount || oldDoTax != doTax)
                    {
                        fieldlist.Add(string.Format("DoCode='{0}',DoDate='{1}',DoAmount='{2}',DoTax='{3}'", EscapeSql(string.Join(",", doCodes.ToArray())), DateTime.Parse(doDate).ToString("yyyy-MM-dd"), doAmount, doTax));
                        // The remaining amount is TranAmites minus DoAmount, and its tax uses the
                        // task rate: 1050 minus 800 gives 250, and 32.5 at 0.13. DoSta is 1 while
                        // TranAmites exceeds DoAmount plus InvoiceIn, else 2. With InvoiceIn of
                        // 100, 900 is below 1050, so DoSta is 1.
                        double restAmount = Math.Round(tranAmites - doAmount, 2);
                        double restTax = Math.Round(restAmount * tranTaxRate, 2);
                        fieldlist.Add(string.Format("InvoiceOut='{0}',InvoiceOutTax='{1}'", restAmount, restTax));
                        if (tranAmites > doAmount + invoiceIn)
                        {
                            doSta = "1";
                        }
                        else
                        {
                            doSta = "2";
                        }
                    }
                    else if (tranAmites > doAmount + invoiceIn)
                    {
                        doSta = doAmount + invoiceIn == 0 ? "0" : "1";
                    }
                    else
                    {
                        doSta = "2";
                    }
                    // 状态处理：两项均完成时关闭任务
                    if (invoiceSta != "" || doSta != "")
                    {
                        // A stored 3 means complete, so it is read back as 2 before the computed
                        // statuses replace it. When both statuses come out 2, the task is closed
                        // by setting both columns to 3, each only if not already 3. Otherwise the
                        // computed statuses are written as they are, which moves a task stored at
                        // 3 back to its computed state.
                        string newSupSta = dr["SupSta"].ToString() == "3" ? "2" : dr["SupSta"].ToString();
                        string newDoSta = dr["DoSta"].ToString() == "3" ? "2" : dr["DoSta"].ToString();
                        if (invoiceSta != "")
                        {
                            newSupSta = invoiceSta;
                        }
                        if (doSta != "")
                        {
                            newDoSta = doSta;
                        }
                        if (newSupSta == "2" && newDoSta == "2")
                        {
                            if (dr["SupSta"].ToString() != "3")
                            {
                                fieldlist.Add("SupSta='3'");
                            }
                            if (dr["DoSta"].ToString() != "3")
                            {
                                fieldlist.Add("DoSta='3'");
                            }
                        }
                        else
                        {
                            if (invoiceSta != "")
                            {
                                fieldlist.Add("SupSta='" + invoiceSta + "'");
                            }
                            if (doSta != "")
                            {
                                fieldlist.Add("DoSta='" + doSta + "'");
                            }
                        }
                    }
                    if (fieldlist.Count > 0)
                    {
                        // Each changed task gets a tblYsDatalog snapshot before its update, and
                        // OpType and EditSource record the caller. All statements of the run go to
                        // csql.Edit in one call.
                        fieldlist.Add("OpType='edit'");
                        fieldlist.Add("EditSource='" + EscapeSql(editsource) + "'");
                        string strsql = "insert into tblYsDatalog select '" + now.AddSeconds(i).ToString("yyyyMMddHHmmssfff") + "' EditEndTime,* from tblYs where ID='" + EscapeSql(taskId) + "';";
                        saveRecord.Add(strsql);
                        saveRecord.Add("update tblYs set " + string.Join(",", fieldlist.ToArray()) + " where ID='" + EscapeSql(taskId) + "'");
                    }
                    i++;
                }
                if (saveRecord.Count > 0)
                {
                    var status = csql.Edit(saveRecord);
                    if (status.Success) { return Tuple.Create(true, ""); }
                    else { return Tuple.Create(false, status.Message); }
                }
                else
                {
                    // Every task already matched, so nothing is written and the call reports
                    // success.
                    return Tuple.Create(true, "没有差异记录");
                }

            }
            catch (Exception ex)
            {
                return Tuple.Create(false, ex.Message);
            }
        }
        /// <summary>
        /// 应收任务修改
        /// </summary>
        /// <param name="dict">字段字典</param>
        /// <returns>Item1:true 成功，false 失败；Item2:错误信息</returns>
        public Tuple<bool, string> YsTaskEdit(Dictionary<string, string> dict)
        {
            // Edits a task row. It collects changed editable fields as FieldChange pairs,
            // validates them and derives dependent columns through TaskLine. It then snapshots,
            // logs and updates, and finally refreshes through F5Taskinfo, restoring the old values
            // if that fails.
            try
            {
                // 检查字段字典是否有效
                if (dict == null || dict.Count == 0)
                {
                    return Tuple.Create(false, "字段字典不能为空");
                }

                // 验证必要字段（ID 必填）
                string[] requiredFields = { "ID" };
                foreach (var field in requiredFields)
                {
                    if (!dict.ContainsKey(field) || string.IsNullOrWhiteSpace(dict[field]))
                    {
                        return Tuple.Create(false, $"{field}为必填字段且不能为空");
                    }
                }

                // csql初始化检查
                if (csql == null)
                {
                    csql = AppContext.Instance.csql;
                }

                // 查询原始记录
                string sqlQuery = $"select * from tblYs where ID='{EscapeSql(dict["ID"])}'";
                var queryResult = csql.Query(sqlQuery);
                if (!queryResult.Success)
                {
                    return Tuple.Create(false, "查询记录失败");
                }
                DataTable dt = queryResult.Data;

                if (dt.Rows.Count == 0)
                {
                    return Tuple.Create(false, "记录不存在");
                }

                // 仅处理可修改字段
                DataRow dr = dt.Rows[0];
                DateTime now = DateTime.Now;
                var editableFields = new List<string>
                {
                    "SupSta", "DoSta", "ProvideUnit", "ClientUnit", "AppID", "ReceiveDate", "Deposit", "TranTaxRate",
                    "DocDate", "TranAmount", "TaxRate", "CANCEL_NOTE", "InvoiceIn", "TaskRemind", "TaskMate", "EditSource"
                };

                // changes holds only fields whose value differs, keyed by column name, each with
                // the old and new text.
                var changes = new Dictionary<string, FieldChange>();
                foreach (var key in dict.Keys)
                {
                    // ID and keys outside editableFields are skipped. EditSource is in the list,
                    // so it is compared like any other field.
                    if (key == "ID" || !editableFields.Contains(key))
                    {
                        continue;
                    }
                    string newValue = dict[key]?.ToString() ?? "";
                    string oldValue = dr[key]?.ToString() ?? "";
                    // A non-blank ReceiveDate counts as changed only when both it and the stored
                    // value parse and the dates differ. A non-blank value that does not parse is
                    // not recorded, so it is neither written nor rejected. A blank value falls to
                    // the text comparison, is recorded when the stored value is not blank, and is
                    // then rejected by ValidateChanges.
                    if (key == "ReceiveDate" && !string.IsNullOrWhiteSpace(newValue))
                    {
                        bool newParsed = DateTime.TryParse(newValue, out DateTime newDate);
                        bool oldParsed = DateTime.TryParse(oldValue, out DateTime oldDate);
                        if (newParsed && oldParsed && newDate != oldDate)
                        {
                            changes[key] = new FieldChange { OldValue = oldDate.ToString("yyyy-MM-dd"), NewValue = newDate.ToString("yyyy-MM-dd") };
                        }
                    }
                    else if (newValue != oldValue)
                    {
                        changes[key] = new FieldChange { OldValue = oldValue, NewValue = newValue };
                    }
                }

                // No field differs, so the call returns success with 无更改 and writes nothing.
                if (changes.Count == 0)
                {
                    return Tuple.Create(true, "无更改");
                }

                // 校验更改数值
                ValidationResult validation = ValidateChanges(changes, dr);
                if (!validation.IsValid)
                {
                    return Tuple.Create(false, validation.Message);
                }

                // Gathers the inputs for the derived columns, taking each from the change if
                // present or else from the stored row. PaymentDays comes from AppID, IssueDate
                // from ReceiveDate, UnitPrice from TranTaxRate, Quantity from TranAmount,
                // BonusQuantity from TaxRate and Surcharge from InvoiceIn. A DBNull TaxRate or
                // InvoiceIn is read as 0.
                TaskLine line = new TaskLine
                {
                    PaymentDays = changes.ContainsKey("AppID") ? int.Parse(changes["AppID"].NewValue) : int.Parse(dr["AppID"].ToString()),
                    IssueDate = changes.ContainsKey("ReceiveDate") ? DateTime.Parse(changes["ReceiveDate"].NewValue) : DateTime.Parse(dr["ReceiveDate"].ToString()),
                    Deposit = changes.ContainsKey("Deposit") ? decimal.Parse(changes["Deposit"].NewValue) : decimal.Parse(dr["Deposit"].ToString()),
                    UnitPrice = changes.ContainsKey("TranTaxRate") ? decimal.Parse(changes["TranTaxRate"].NewValue) : decimal.Parse(dr["TranTaxRate"].ToString()),
                    Description = changes.ContainsKey("DocDate") ? changes["DocDate"].NewValue : dr["DocDate"].ToString(),
                    Quantity = changes.ContainsKey("TranAmount") ? double.Parse(changes["TranAmount"].NewValue) : double.Parse(dr["TranAmount"].ToString()),
                    BonusQuantity = changes.ContainsKey("TaxRate") ? double.Parse(changes["TaxRate"].NewValue) : dr["TaxRate"] != DBNull.Value ? double.Parse(dr["TaxRate"].ToString()) : 0d,
                    Surcharge = changes.ContainsKey("InvoiceIn") ? double.Parse(changes["InvoiceIn"].NewValue) : dr["InvoiceIn"] != DBNull.Value ? double.Parse(dr["InvoiceIn"].ToString()) : 0d
                };

                // 计算联动字段
                var computed = new Dictionary<string, string>();
                // TaskDate is IssueDate plus PaymentDays, 30 days after the receive date for AppID
                // 30. It is recomputed only when one of its inputs changed.
                if (changes.ContainsKey("AppID") || changes.ContainsKey("ReceiveDate"))
                {
                    DateTime taskDateDT = line.IssueDate.AddDays(line.PaymentDays);
                    computed["TaskDate"] = taskDateDT.ToString("yyyy-MM-dd");
                }
                if (changes.ContainsKey("TranAmount") || changes.ContainsKey("TranTaxRate") || changes.ContainsKey("TaxRate"))
                {
                    // With TranAmount 1000, TaxRate 50 and TranTaxRate 0.13, SsAmount is 130.00,
                    // TranAmites 1050.00 and TranTaxes 136.50, each formatted to two places. These
                    // are the same formulas F5Taskinfo applies.
                    double ssAmount = line.Quantity * (double)line.UnitPrice;
                    computed["SsAmount"] = ssAmount.ToString("F2");
                    double tranAmites = line.Quantity + line.BonusQuantity;
                    computed["TranAmites"] = tranAmites.ToString("F2");
                    double tranTaxes = tranAmites * (double)line.UnitPrice;
                    computed["TranTaxes"] = tranTaxes.ToString("F2");
                }

                // 汇总待更新字段
                var updates = new Dictionary<string, string>();
                foreach (var change in changes)
                {
                    // EditSource is held back from the plain copy and set after the audit fields.
                    // Computed values are added after the changes and override any key of the same
                    // name.
                    if (change.Key != "EditSource")
                    {
                        updates[change.Key] = change.Value.NewValue;
                    }
                }
                foreach (var item in computed)
                {
                    updates[item.Key] = item.Value;
                }
                updates["UpdaterID"] = AppContext.Instance.UserName;
                updates["UpdateUserID"] = AppContext.Instance.UserId;
                updates["UpdateTime"] = now.ToString("yyyy-MM-dd HH:mm:ss");
                updates["OpType"] = "edit";
                string editNote = "";
                if (changes.ContainsKey("EditSource"))
                {
                    updates["EditSource"] = changes["EditSource"].NewValue;
                    editNote = changes["EditSource"].NewValue;
                }

                // 关键字段修改日志
                List<string> logInserts = new List<string>();
                // Changes to TaxRate and InvoiceIn each get a tblYsEditLog row under one BatchID,
                // the value cTimeToUnix returns for now. Each row ID is the batch ID plus the
                // row's position, 0 or 1.
                string batchId = FennedexMethod.CMod.cTimeToUnix(now, true);
                if (changes.ContainsKey("TaxRate"))
                {
                    Hashtable logRow = new Hashtable();
                    logRow["ID"] = batchId + logInserts.Count.ToString();
                    logRow["BatchID"] = batchId;
                    logRow["YsID"] = dict["ID"];
                    logRow["FieldName"] = "TaxRate";
                    logRow["FieldLabel"] = "税率";
                    logRow["OldValue"] = changes["TaxRate"].OldValue;
                    logRow["NewValue"] = changes["TaxRate"].NewValue;
                    logRow["Remark"] = "TaxRate: " + changes["TaxRate"].OldValue + " -> " + changes["TaxRate"].NewValue;
                    // The note stored in CANCEL_NOTE is the new EditSource, or empty when
                    // EditSource did not change.
                    logRow["CANCEL_NOTE"] = editNote;
                    logRow["CreateUserID"] = AppContext.Instance.UserId;
                    logRow["CreaterID"] = AppContext.Instance.UserName;
                    logRow["CreateTime"] = now.ToString("yyyy-MM-dd HH:mm:ss");
                    logInserts.Add(FennedexMethod.CMod.cToSqlint(logRow, "tblYsEditLog"));
                }
                if (changes.ContainsKey("InvoiceIn"))
                {
                    Hashtable logRow = new Hashtable();
                    logRow["ID"] = batchId + logInserts.Count.ToString();
                    logRow["BatchID"] = batchId;
                    logRow["YsID"] = dict["ID"];
                    logRow["FieldName"] = "InvoiceIn";
                    logRow["FieldLabel"] = "进项发票";
                    logRow["OldValue"] = changes["InvoiceIn"].OldValue;
                    logRow["NewValue"] = changes["InvoiceIn"].NewValue;
                    logRow["Remark"] = "InvoiceIn: " + changes["InvoiceIn"].OldValue + " -> " + changes["InvoiceIn"].NewValue;
                    logRow["CANCEL_NOTE"] = editNote;
                    logRow["CreateUserID"] = AppContext.Instance.UserId;
                    logRow["CreaterID"] = AppContext.Instance.UserName;
                    logRow["CreateTime"] = now.ToString("yyyy-MM-dd HH:mm:ss");
                    logInserts.Add(FennedexMethod.CMod.cToSqlint(logRow, "tblYsEditLog"));
                }

                // 回滚用的原值
                Hashtable oldValues = new Hashtable();
                // Rollback values come from the loaded row for every update key except those
                // starting with Update. UpdaterID, UpdateUserID and UpdateTime therefore keep
                // their new values after a rollback, while OpType and EditSource are restored.
                foreach (var item in updates)
                {
                    if (item.Key.StartsWith("Update"))
                    {
                        continue;
                    }
                    string oldValue = dr[item.Key]?.ToString();
                    oldValues[item.Key] = oldValue ?? "";
                }

                // 生成SQL语句
                List<string> saveRecord = new List<string>();
                string editStamp = now.ToString("yyyyMMddHHmmssfff");
                // The order within one Edit call is: snapshot of the unchanged row, edit log rows,
                // then the update.
                saveRecord.Add("INSERT INTO tblYsDatalog SELECT '" + editStamp + "' EditEndTime,* FROM tblYs WHERE ID='" + EscapeSql(dict["ID"]) + "'");
                if (logInserts.Count > 0)
                {
                    saveRecord.AddRange(logInserts);
                }
                List<string> setList = new List<string>();
                foreach (var item in updates)
                {
                    // Values are escaped. Keys come from editableFields, the computed names or the
                    // fixed audit names.
                    setList.Add(item.Key + "='" + EscapeSql(item.Value) + "'");
                }
                string sqlUptas = "UPDATE tblYs SET " + string.Join(", ", setList) + " WHERE ID='" + EscapeSql(dict["ID"]) + "'";
                saveRecord.Add(sqlUptas);

                // 执行更新
                var status = csql.Edit(saveRecord);
                if (!status.Success)
                {
                    return Tuple.Create(false, status.Message);
                }
                // The refresh is a separate call that runs after the update has been written.
                Tuple<bool, string> taskResult = F5Taskinfo(dict["ID"].ToString(), "YsTaskEdit");
                if (!taskResult.Item1)
                {
                    // 回滚相关修改
                    List<string> rollbackSql = new List<string>();
                    // The undo restores the old values, removes the snapshot with this editStamp,
                    // and deletes log rows by BatchID, which matches nothing when no log row was
                    // written.
                    rollbackSql.Add("UPDATE tblYs SET " + BuildSetClause(oldValues) + " WHERE ID='" + EscapeSql(dict["ID"]) + "'");
                    rollbackSql.Add("DELETE FROM tblYsDatalog WHERE ID='" + EscapeSql(dict["ID"]) + "' AND EditEndTime='" + editStamp + "'");
                    if (logInserts != null)
                    {
                        rollbackSql.Add("DELETE FROM tblYsEditLog WHERE BatchID='" + batchId + "'");
                    }
                    csql.Edit(rollbackSql);
                    return Tuple.Create(false, taskResult.Item2);
                }
                return Tuple.Create(true, "");
            }
            catch (Exception ex)
            {
                return Tuple.Create(false, ex.Message);
            }
        }

        /// <summary>
        /// 校验应收任务的修改字段
        /// </summary>
        private ValidationResult ValidateChanges(Dictionary<string, FieldChange> changes, DataRow row)
        {
            // Returns the first failure found, checking ProvideUnit and DocDate first and then
            // each change in the order the dictionary enumerates them. Keys without a case pass
            // unchecked.
            foreach (string field in new string[] { "ProvideUnit", "DocDate" })
            {
                if (changes.ContainsKey(field) && string.IsNullOrWhiteSpace(changes[field].NewValue))
                {
                    return new ValidationResult { IsValid = false, Message = field + "为必填字段且不能为空" };
                }
            }
            foreach (var change in changes)
            {
                string value = change.Value.NewValue;
                switch (change.Key)
                {
                    case "AppID":
                        // AppID must be an integer of 0 or more.
                        if (!int.TryParse(value, out int days) || days < 0)
                        {
                            return new ValidationResult { IsValid = false, Message = "AppID必须为小于等于40的非负整数" };
                        }
                        break;
                    case "Deposit":
                        if (!decimal.TryParse(value, out decimal deposit) || deposit < 0)
                        {
                            return new ValidationResult { IsValid = false, Message = "TranAmount必须为非负数，如 100.50 表示¥1.005亿" };
                        }
                        // The rounding comparison rejects extra places: 100.50 passes and 100.505
                        // fails.
                        if (Math.Round(deposit, 2) != deposit)
                        {
                            return new ValidationResult { IsValid = false, Message = "TranAmount必须为最多2位小数，如 100.50 表示¥1.005亿" };
                        }
                        break;
                    case "TranTaxRate":
                        if (!decimal.TryParse(value, out decimal tranTaxRate) || tranTaxRate < 0)
                        {
                            return new ValidationResult { IsValid = false, Message = "TranTaxRate必须为非负数，如 0.1300 表示13%" };
                        }
                        // 0.1300 passes, while 0.13005 rounds to 0.1300 and fails.
                        if (Math.Round(tranTaxRate, 4) != tranTaxRate)
                        {
                            return new ValidationResult { IsValid = false, Message = "TranTaxRate必须为最多4位小数，如 0.1300 表示13%" };
                        }
                        break;
                    case "ReceiveDate":
                        // Any text that DateTime.TryParse accepts under the current culture
                        // passes.
                        if (!DateTime.TryParse(value, out DateTime receiveDate))
                        {
                            return new ValidationResult { IsValid = false, Message = "ReceiveDate必须为有效日期格式（如 1900-01-01）" };
                        }
                        break;
                    case "TranAmount":
                        // TranAmount is checked as a double. A value like 0.1 passes because
                        // rounding 0.1 to two places returns the same double.
                        if (!double.TryParse(value, out double tranAmount) || tranAmount < 0)
                        {
                            return new ValidationResult { IsValid = false, Message = "TranAmount必须为非负数" };
                        }
                        if (Math.Round(tranAmount, 2) != tranAmount)
                        {
                            return new ValidationResult { IsValid = false, Message = "TranAmount必须为最多2位小数" };
                        }
                        break;
                    case "TaxRate":
                    case "InvoiceIn":
                        // TaxRate and InvoiceIn may be negative; only numeric form and at most two
                        // decimals are checked. 0.125 fails because it rounds to 0.12 under
                        // to-even rounding.
                        if (!double.TryParse(value, out double number))
                        {
                            return new ValidationResult { IsValid = false, Message = change.Key + "必须为数字" };
                        }
                        if (Math.Round(number, 2) != number)
                        {
                            return new ValidationResult { IsValid = false, Message = change.Key + "必须为最多2位小数" };
                        }
                        break;
                }
            }
            return new ValidationResult { IsValid = true };
        }

        /// <summary>
        /// 将字段与值拼接为 update 的 set 子句
        /// </summary>
        private string BuildSetClause(Hashtable values)
        {
            // Turns each entry into key='value' with the value escaped. Hashtable order is
            // unspecified, which has no effect in a SET list, and an empty table yields an empty
            // string.
            List<string> setList = new List<string>();
            foreach (DictionaryEntry entry in values)
            {
                setList.Add(string.Format("{0}='{1}'", entry.Key, EscapeSql(entry.Value)));
            }
            return string.Join(", ", setList);
        }

        /// <summary>
        /// Old and new text of one changed column. ReceiveDate values are normalised to yyyy-MM-dd.
        /// </summary>
        private class FieldChange
        {
            public string OldValue { get; set; }
            public string NewValue { get; set; }
        }

        /// <summary>
        /// Holds the values of one task row after the changes are applied, used in YsTaskEdit to
        /// derive TaskDate and the amount columns.
        /// </summary>
        private class TaskLine
        {
            public int PaymentDays { get; set; }
            public DateTime IssueDate { get; set; }
            public decimal Deposit { get; set; }
            public decimal UnitPrice { get; set; }
            public string Description { get; set; }
            public double Quantity { get; set; }
            public double BonusQuantity { get; set; }
            public double Surcharge { get; set; }
        }

        /// <summary>
        /// Outcome of ValidateChanges. Message is set only on failure.
        /// </summary>
        private class ValidationResult
        {
            public bool IsValid { get; set; }
            public string Message { get; set; }
        }
    }
}
