namespace selveFen.From.FmCollectionQuery
{
    /// <summary>
    /// 收款单查询：按收款日期和任务编号/客户/单号查询各任务的收款记录
    /// </summary>
    public class FmCollectionQuery : QueryPage
    {
        public FmCollectionQuery() : base("FmCollectionQuery")
        {
        }

        protected override string QuerySql =>
            "select d.FID as 任务编号, y.ClientUnit as 客户, d.DoCode as 单号, d.DoDate as 收款日期, d.DoAmount as 金额, " +
            "d.DoTaxRate as 税率, d.DoTax as 税额, d.SupSta as 状态, d.CANCEL_NOTE as 备注 " +
            "from tblYsdoM d left join tblYs y on y.ID = d.FID " +
            "where substr(d.DoDate, 1, 10) between '{0}' and '{1}' " +
            "and (d.FID like '%{2}%' or ifnull(y.ClientUnit, '') like '%{2}%' or ifnull(d.DoCode, '') like '%{2}%') order by d.DoDate desc";
    }
}
