using System;
using System.Collections.Generic;

namespace selveFen.Entity
{
    /// <summary>
    /// 仪表板数据实体类 - 用于存储和传输仪表板统计数据
    /// </summary>
    public class DashboardData
    {

        /// <summary>
        /// 待处理金额
        /// </summary>
        public decimal PendingAmount { get; set; }

        /// <summary>
        /// 待处理笔数量
        /// </summary>
        public int PendingCount { get; set; }

        /// <summary>
        /// 逾期金额
        /// </summary>
        public decimal OverdueAmount { get; set; }

        /// <summary>
        /// 逾期笔数量
        /// </summary>
        public int OverdueCount { get; set; }

        /// <summary>
        /// 应收账款金额
        /// </summary>
        public decimal ReceivableAmount { get; set; }

        /// <summary>
        /// 应收账款笔数量
        /// </summary>
        public int ReceivableCount { get; set; }

        /// <summary>
        /// 到期金额
        /// </summary>
        public decimal DueAmount { get; set; }

        /// <summary>
        /// 到期笔数量
        /// </summary>
        public int DueCount { get; set; }

        /// <summary>
        /// 坏账金额
        /// </summary>
        public decimal BadDebtAmount { get; set; }

        /// <summary>
        /// 坏账笔数量
        /// </summary>
        public int BadDebtCount { get; set; }

        /// <summary>
        /// 欠款排名靠前的客户
        /// </summary>
        public List<CustomerDebt> TopCustomers { get; set; }

        /// <summary>
        /// 账龄分布图表数据
        /// </summary>
        public List<AgingItem> AgingData { get; set; }

        /// <summary>
        /// 图表数据月份
        /// </summary>
        public List<string> Months { get; set; }


        /// <summary>
        /// 图表数据应收账款
        /// </summary>
        public List<decimal> ReceivableSeries { get; set; }

        /// <summary>
        /// 图表数据开票金额
        /// </summary>
        public List<decimal> InvoiceSeries { get; set; }

        /// <summary>
        /// 图表数据回款金额
        /// </summary>
        public List<decimal> PaymentSeries { get; set; }
    }

    public class CustomerDebt
    {
        /// <summary>
        /// 客户或者供应商名称
        /// </summary>
        public string CustomerName { get; set; }
        /// <summary>
        /// 欠款金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 欠款总笔数
        /// </summary>
        public int Count { get; set; }
    }

    public class AgingItem
    {
        /// <summary>
        /// 账龄范围
        /// </summary>
        public string Range { get; set; }
        /// <summary>
        /// 账龄金额
        /// </summary>
        public decimal Amount { get; set; }
        /// <summary>
        /// 账龄笔数
        /// </summary>
        public int Count { get; set; }
    }
}
