namespace selveFen.From.FmInvoiceQuery
{
    /// <summary>
    /// 发票清单查询：按开票日期和任务编号/客户/发票号码查询各任务的发票
    /// </summary>
    public class FmInvoiceQuery : QueryPage
    {
        public FmInvoiceQuery() : base("FmInvoiceQuery")
        {
        }

        protected override string QuerySql =>
            "select i.FID as 任务编号, y.ClientUnit as 客户, i.InvoiceSN as 发票序号, i.InvoicCode as 发票号码, i.InvoiceTime as 开票日期, " +
            "i.InvoiomTranAmount as 金额, i.InvoiomTranTax as 税额, i.SupSta as 状态, i.CANCEL_NOTE as 备注 " +
            "from tblYsInvoice i left join tblYs y on y.ID = i.FID " +
            "where substr(i.InvoiceTime, 1, 10) between '{0}' and '{1}' " +
            "and (i.FID like '%{2}%' or ifnull(y.ClientUnit, '') like '%{2}%' or ifnull(i.InvoicCode, '') like '%{2}%') order by i.InvoiceTime desc";
    }
}
