/*
 * Plain data classes for a game score board, with no behaviour of their own. A Score ties one
 * Player to one Session, records whether that player won and the IsShowFirst flag, and names two
 * Fighters, Chief and Vice. Each Fighter belongs to one of the three Nations.
 */
using System;

namespace SGSBillBoard.Model
{
    /// <summary>
    /// 势力
    /// </summary>
    public enum Nations
    {
        Wei,
        Shu,
        Wu
    }

    /// <summary>
    /// 对局
    /// </summary>
    public class Session
    {
        public int Id { get; set; }
        public DateTime GameDate { get; set; }
        public int PlayerNumber { get; set; }
    }

    /// <summary>
    /// 武将
    /// </summary>
    public class Fighter
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public Nations Nation { get; set; }
    }

    /// <summary>
    /// 玩家
    /// </summary>
    public class Player
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Department { get; set; }
    }

    /// <summary>
    /// 战绩
    /// </summary>
    public class Score
    {
        public int Id { get; set; }
        /// <summary>
        /// Score holds whole entities rather than ids, and the test's raw SQL reads a Player_Id
        /// column, so each reference is stored as a foreign-key column.
        /// </summary>
        public Player Player { get; set; }
        public bool IsWinner { get; set; }
        public bool IsShowFirst { get; set; }
        public Session Session { get; set; }
        public Fighter Chief { get; set; }
        public Fighter Vice { get; set; }
    }
}
