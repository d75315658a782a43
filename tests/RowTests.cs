/*
 * Tests two row views on a shared Scene fixture. A move row's Init string selects either a start
 * notice or a head sprite with move text. A history row fills card sprites and labels from a
 * HistoryItem. Each test builds a fresh Scene.
 */
using System.Linq;
using Game6;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RowTests
{
    [Fact]
    public void MoveRowShowsTheStartNoticeOrTheHeadAndMove()
    {
        var scene = new Scene();
        // With a leading '*' and one slash, the start notice is shown with the text after the
        // slash, and the move info is hidden.
        scene.MoveRow.Init("*/Game start", 1);
        Assert.True(scene.GameStart.gameObject.activeSelf);
        Assert.False(scene.MoveInfo.activeSelf);
        Assert.Equal("Game start", scene.GameStart.text);

        // Without '*', the first segment names the Head sprite, the rest is the move text, and the
        // row is renamed to the index.
        scene.MoveRow.Init("12/pair 3", 2);
        Assert.False(scene.GameStart.gameObject.activeSelf);
        Assert.True(scene.MoveInfo.activeSelf);
        Assert.Equal("Head/12", scene.Head.sprite.name);
        Assert.Equal("pair 3", scene.PlayMove.text);
        Assert.Equal("2", scene.MoveRow.name);

        // Here '*1' with three segments still takes the move path: 7 picks the head and 'pass' is
        // the move.
        scene.MoveRow.Init("*1/7/pass", 3);
        Assert.Equal("Head/7", scene.Head.sprite.name);
        Assert.Equal("pass", scene.PlayMove.text);
        Assert.Equal("3", scene.MoveRow.name);
    }

    [Fact]
    public void HistoryRowDrawsTheCardsAndLabels()
    {
        var scene = new Scene();
        RectTransform player = scene.Labels[0].GetComponent<RectTransform>();
        // Height 30 is set first, so the check below shows that only the width becomes the label's
        // preferred width.
        player.sizeDelta = new Vector2(10, 30);
        scene.HistoryRow.SetHistoryItem(new UIGame6HistoryPage.HistoryItem { Card = new[] { 3, 12, 40 } });

        Assert.Equal(new[] { "Card/3", "Card/12", "Card/40" }, scene.Cards.Take(3).Select(card => card.sprite.name));
        Assert.All(scene.Cards.Take(3), card => Assert.True(card.gameObject.activeSelf));
        // With three cards, every later card slot stays hidden.
        Assert.All(scene.Cards.Skip(3), card => Assert.False(card.gameObject.activeSelf));
        Assert.Equal(new[] { "Type: 4K", "Bet: 20,181,123", "Score: 2,200", "Date: 8102/9/28" }, scene.Labels.Skip(1).Select(label => label.text));
        Assert.Equal(scene.Labels[0].preferredWidth, player.sizeDelta.x);
        Assert.Equal(30, player.sizeDelta.y);

        scene.Labels[1].text = "kept";
        // An item with no cards leaves the earlier label text as it was.
        scene.HistoryRow.SetHistoryItem(new UIGame6HistoryPage.HistoryItem());
        Assert.Equal("kept", scene.Labels[1].text);
    }
}
