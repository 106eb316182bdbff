/*
 * Entity Framework context giving access to stored Score records; table names stay singular.
 */
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.ModelConfiguration.Conventions;
using SGSBillBoard.Model;
using System.Collections.Generic;

namespace SGSBillBoard.Context
{
    /// <summary>
    /// SGS数据库上下文
    /// </summary>
    public class SGSContext : DbContext
    {
        public SGSContext()
            : base("SGSContext")
        {
        }

        public DbSet<Score> Scores { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Without this, table names would be pluralized from class names, so Score would map
            // to Scores; removing it keeps Score.
            modelBuilder.Conventions.Remove<PluralizingTableNameConvention>();
            base.OnModelCreating(modelBuilder);
        }
    }
}
