/*
 * Pairs a DbConfig with a LogUserinfo, both created by the constructor so neither starts null.
 */
namespace selveFen.Entity
{
    public class upLikeConfig
    {
        public DbConfig dbconfig { get; set; }
        public LogUserinfo userinfo { get; set; }

        public upLikeConfig()
        {
            this.dbconfig = new DbConfig();
            this.userinfo = new LogUserinfo();
        }
    }
}
