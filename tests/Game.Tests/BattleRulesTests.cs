/*
 * Checks battle rules on the data model while the launcher level runs: how factions map to teams
 * and to friend, enemy or neutral, the versus result from the two team scores, power regeneration
 * and decay over stepped frames, player ranking, a cell skin view taking a custom model, and the
 * missile split worked out in Lua. Board starts the level, clears the entity data and registers
 * local player 500 in faction 1, 600 in faction 3 and 700 in faction 2, so the tests that call it
 * share one roster.
 */
using System.Collections.Generic;
using System.Linq;
using LuaInterface;
using Protocol;
using UnityEngine;
using Xunit;

/// The rules the battle rests on, on the model alone (the launcher level has no LevelManager, so no views), and a
/// cell skin view on its own.
public class BattleRulesTests
{
    static stBaseAvatarInfo Avatar(ulong id, uint faction) { return new stBaseAvatarInfo { uiPlayerId = id, szName = "p" + id, uiFaction = faction }; }
    /// <summary>
    /// The type defaults to 1, the type whose cap of 20 the regeneration test relies on.
    /// </summary>
    static stCellEntity Cell(uint id, ulong owner, uint power, uint type = 1) { return new stCellEntity { uiEntityId = id, uiOwnerId = owner, uiCellNum = power, uiCellType = type }; }

    static void Board()
    {
        Player.Start("launcher");
        Player.Step();
        EntityManager.Instance.ClearAllData();
        PlayerModel.Player.PlayerID = 500;
        EntityManager.Instance.UpdatePlayer(new List<stBaseAvatarInfo> { Avatar(500, 1), Avatar(600, 3), Avatar(700, 2) });
    }

    [Fact]
    public void TeamsSidesAndTheVersusResult()
    {
        Board();
        // The expected labels put factions 1, 3, 6, 8 and 10 on team 1 and factions 2, 4, 5, 7 and
        // 9 on team 2.
        Assert.Equal(new[] { 1, 2, 1, 2, 2, 1, 2, 1, 2, 1 }, Enumerable.Range(1, 10).Select(f => Config.GetTeamLabel((uint)f)));
        // 600's faction 3 has label 1, as the local player's faction 1 does, so it is a Friend;
        // 700's faction 2 has label 2, so it is an Enemy; an id that was never registered, such as
        // 999, is Neutral.
        Assert.Equal(PlayerType.Friend, EntityManager.Instance.GetPlayerType(600));
        Assert.Equal(PlayerType.Enemy, EntityManager.Instance.GetPlayerType(700));
        Assert.Equal(PlayerType.Neutral, EntityManager.Instance.GetPlayerType(999));
        // The base camp owner of team 2, known from its first lookup on.
        Assert.Equal(PlayerType.Enemy, EntityManager.Instance.GetPlayerType(2));
        Assert.True(EntityManager.Instance.IsFriend(600));
        Assert.False(EntityManager.Instance.IsFriend(700));

        EntityManager.Instance.TotalScore_Team1 = 30;
        EntityManager.Instance.TotalScore_Team2 = 25;
        // Result_Vs gives 1 when team 1 leads (30 to 25), 2 when team 2 leads (30 to 40) and 0 on
        // a tie (30 to 30).
        Assert.Equal(1, EntityManager.Instance.Result_Vs());
        EntityManager.Instance.TotalScore_Team2 = 40;
        Assert.Equal(2, EntityManager.Instance.Result_Vs());
        EntityManager.Instance.TotalScore_Team2 = 30;
        Assert.Equal(0, EntityManager.Instance.Result_Vs());
    }

    [Fact]
    public void PowerRegeneratesBelowTheCapDecaysAboveAndRanksThePlayers()
    {
        Board();
        // Cell 5's owner is not known yet; 6 is an attack in flight (type 0).
        foreach (stCellEntity c in new[] { Cell(1, 500, 10), Cell(2, 600, 25), Cell(3, 0, 10), Cell(4, 700, 35, 2), Cell(5, 800, 10), Cell(6, 700, 4, 0) })
            EntityManager.Instance.UpdateSphere(new List<stCellEntity> { c });
        Dictionary<uint, SphereModel> cells = EntityManager.Instance.GetSpheres();
        for (int frame = 0; frame < 30; frame++)
        {
            Player.Step();
            foreach (SphereModel s in cells.Values) s.Update();
        }
        // A type-1 cell's cap is 20: +5 a second below it, -1 above; an unowned cell stays.
        Assert.Equal(15u, cells[1].CurPower);
        // Cell 2 started at 25, above the cap, so it lost 1, while cell 5 gained 5 just as cell 1
        // did, even though its owner 800 is not among the players.
        Assert.Equal(24u, cells[2].CurPower);
        Assert.Equal(10u, cells[3].CurPower);
        Assert.Equal(15u, cells[5].CurPower);
        Assert.Equal(4u, cells[6].CurPower);

        // By the power they own, then by player id.
        EntityManager.Instance.Sort();
        Assert.Equal(new ulong[] { 700, 600, 500 }, EntityManager.Instance.GetPlayers().Keys);
        cells[2].CurPower = 15;
        EntityManager.Instance.Sort();
        // Setting cell 2 to 15 brings 600 level with 500's 15, and the expected order still keeps
        // 600 ahead of 500.
        Assert.Equal(new ulong[] { 700, 600, 500 }, EntityManager.Instance.GetPlayers().Keys);
    }

    [Fact]
    public void ASkinViewWithoutAGlowNodeTakesACustomModel()
    {
        Player.Start("launcher");
        Player.Step();
        var skin = new GameObject("Skin").AddComponent<CellSkinView>();
        skin.sphereSkin = new GameObject("Sprite").AddComponent<SpriteRenderer>();
        skin.skinNode = new GameObject("Model");
        // Only sphereSkin and skinNode are set on the view; after the call the test expects
        // exactly one child under the model node and the sprite's object switched off.
        skin.ChangeModel(30010020, 1);
        Assert.Equal(1, skin.skinNode.transform.childCount);
        Assert.False(skin.sphereSkin.gameObject.activeSelf);
    }

    [Fact]
    public void MissilesCarryTheSentPowerInAtMostTenFragments()
    {
        Player.Start("launcher");
        Player.Step();
        // Power 7 is expected to give four fragments, 2, 2, 2 and 1; power 125 gives ten fragments
        // of 12 each.
        foreach (var (power, list) in new[] { (7, new long[] { 2, 2, 2, 1 }), (125, Enumerable.Repeat(12L, 10).ToArray()) })
        {
            // The return value here is not used; the count and the list read next are expected to
            // reflect the power passed in this call, so this call has to come first.
            LuaManager.Instance.CallFunction("MissileCountMgr.GetMissileData", power);
            Assert.Equal((long)list.Length, LuaManager.Instance.CallFunction("MissileCountMgr.GetMissileNum")[0]);
            var fragments = (LuaTable)LuaManager.Instance.CallFunction("MissileCountMgr.GetMissileList")[0];
            // The table is indexed from 1, as Lua arrays are, and its numbers come back as long.
            Assert.Equal(list, Enumerable.Range(1, list.Length).Select(i => (long)fragments[i]));
        }
    }
}
