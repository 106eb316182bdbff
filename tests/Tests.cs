/*
 * Tests for the data layer. One test deletes the database and initializes it twice, then checks
 * that exactly one session remains with an unchanged date, with scores for Bob then Carol. The
 * other test saves a score and reads its id back through raw SQL from a table named Score.
 */
using System;
using System.Data.Entity;
using System.Linq;
using SGSBillBoard.Context;
using SGSBillBoard.Model;
using Xunit;

namespace SGSBillBoard.Tests;

/// <summary>
/// 数据层测试
/// </summary>
public class Tests
{
    [Fact]
    public void InitializerCreatesAndSeedsOnce()
    {
        Database.SetInitializer(new SGSInitializer());
        using SGSContext context = new SGSContext();
        context.Database.Delete();
        context.Database.Initialize(true);
        DateTime seeded = Assert.Single(context.Set<Session>()).GameDate;
        context.Database.Initialize(true);
        // AsNoTracking reads the session from the store instead of returning the tracked entity,
        // so a reseed or rewrite during the second Initialize would show here.
        Assert.Equal(seeded, Assert.Single(context.Set<Session>().AsNoTracking()).GameDate);
        Assert.Equal(new[] { "Bob", "Carol" }, context.Scores.OrderBy(s => s.Id).Select(s => s.Player.Name));
    }

    [Fact]
    public void ContextSavesScoreToSingularTable()
    {
        using SGSContext context = new SGSContext();
        Score score = context.Scores.Add(new Score() { Player = new Player() });
        context.SaveChanges();
        // The query names the table Score and the column Player_Id, so it fails if the mapping
        // uses other names. The id comes back as long to match SQLite's 64-bit integers.
        Assert.Equal(score.Id, context.Database.SqlQuery<long>("SELECT Id FROM Score WHERE Player_Id = @p0", score.Player.Id).Single());
    }
}
