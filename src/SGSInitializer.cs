/*
 * Recreates the database whenever the Code First model no longer matches it, and fills it with
 * sample game records. Seed builds Score objects that point at a shared Session and at their own
 * Player and Fighter objects. It then adds scores to the context and saves them in one call.
 */
using System;
using System.Data.Entity;
using SGSBillBoard.Model;

namespace SGSBillBoard.Context
{
    /// <summary>
    /// SGS数据库初始化
    /// </summary>
    public class SGSInitializer : DropCreateDatabaseIfModelChanges<SGSContext>
    {
        protected override void Seed(SGSContext context)
        {
            // Each Score points at this one Session object, so the stored scores belong to the
            // same four-player game, dated at seeding time.
            Session session1 = new Session() { GameDate = DateTime.Now, PlayerNumber = 4 };
            Fighter chief1 = new Fighter() { Name = "潘凤", Nation = Nations.Wu };
            Fighter vice1 = new Fighter() { Name = "庞德", Nation = Nations.Wu };
            Player player1 = new Player() { Name = "Bob", Department = "RTP" };
            Score score1 = new Score()
            {
                Player = player1,
                IsWinner = true,
                IsShowFirst = false,
                Session = session1,
                Chief = chief1,
                Vice = vice1
            };

            Fighter chief2 = new Fighter() { Name = "黄月英", Nation = Nations.Shu };
            Fighter vice2 = new Fighter() { Name = "张飞", Nation = Nations.Shu };
            Player player2 = new Player() { Name = "Carol", Department = "RTP" };
            Score score2 = new Score()
            {
                Player = player2,
                IsWinner = false,
                IsShowFirst = true,
                Session = session1,
                Chief = chief2,
                Vice = vice2
            };

            Fighter chief3 = new Fighter() { Name = "孙尚香", Nation = Nations.Wei };
            Fighter vice3 = new Fighter() { Name = "徐盛", Nation = Nations.Wei };
            Player player3 = new Player() { Name = "Carol", Department = "RTP" };
            Score score3 = new Score()
            {
                Player = player3,
                IsWinner = false,
                IsShowFirst = true,
                Session = session1,
                Chief = chief3,
                Vice = vice3
            };

            // Adding a Score also attaches the new Player, Session and Fighter objects it
            // references, so they are inserted with it without their own Add calls.
            context.Scores.Add(score1);
            context.Scores.Add(score2);
            context.SaveChanges();
        }
    }
}
