/*
 * Drives the social panel end to end through local files. Write puts a file under the persistent
 * data path and returns a file URL, and Game and Message fill in JSON for a promoted game and a
 * news message. Build wires a saver, a server with its new-game, message, custom-data and code
 * parts, and a panel with its UI pieces, then runs five frames before the asserts. Rebuild
 * destroys the scene and builds again with the same URLs, so the saved state decides what shows
 * next: a game shows once, and a message shows when the game is filtered or unreadable. The
 * background raycasters are off while a panel is open.
 */
using System.IO;
using BrivaVia;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SocialServerTests : SceneTest
{
    private static string Write(string name, byte[] bytes)
    {
        string path = Path.Combine(Application.persistentDataPath, name);
        File.WriteAllBytes(path, bytes);
        // The file URL is the form masterUrl takes in these tests.
        return "file://" + path;
    }

    private static string Write(string name, string text)
    {
        return Write(name, System.Text.Encoding.UTF8.GetBytes(text));
    }

    /// <summary>
    /// The test argument goes in raw after testMode, so it must give the flag and the testDevices
    /// field together; the default turns test mode off with no devices.
    /// </summary>
    private static string Game(string id, string test = "false, \"testDevices\": []")
    {
        // The icon is written as its own file and referenced by URL from the JSON's icon field.
        string icon = Write("icon.png", new byte[] { 0x89, 0x50, 0x4E, 0x47, 13, 10, 26, 10, 0, 0, 0, 13, 0x49, 0x48, 0x44, 0x52,
            0, 0, 0, 3, 0, 0, 0, 2, 8, 2, 0, 0, 0, 0x12, 0x16, 0xF1, 0x4D });
        // With $$ raw strings, double braces interpolate and single braces stay literal JSON.
        return Write("game.txt", $$"""
            {"version": 1, "valid": true, "testMode": {{test}}, "gameID": "{{id}}", "name": "Dice",
             "description": "Roll it", "link_title": "Get it", "link_iOS": "ios://dice", "link_GooglePlay": "gp://dice",
             "link_other": "web://dice", "useReward": true, "rewardTier": 2, "platforms": ["Android"], "icon": "{{icon}}"}
            """);
    }

    private static string Message(bool useLink)
    {
        // useLink decides whether the message shows its link button or only the got-it button.
        return Write("msg.txt", $$"""
            {"version": 3, "valid": true, "subject": "Hi", "body": "News", "useLink": {{(useLink ? "true" : "false")}},
             "link_title": "Read", "link": "web://news", "useReward": true, "rewardTier": 1}
            """);
    }

    private static Text T(string name, GameObject parent)
    {
        return Obj(name, parent).AddComponent<Text>();
    }

    private static SocialPanel Build(string master, string message)
    {
        GameObject scene = Obj("Scene");
        SaverManager saver = Obj("Saver", scene).AddComponent<SaverManager>();
        // The SimpleSaver's file outlives the destroyed scene, so what it stored carries across
        // Rebuild.
        saver.Lantelin = saver.gameObject.AddComponent<SimpleSaver>();
        GameObject go = Obj("Server", scene);
        SocialServer server = go.AddComponent<SocialServer>();
        Obj("Social", scene).AddComponent<SocialManager>().Server = server;
        server.NewGame = go.AddComponent<NewGame>();
        server.NewGame.masterUrl = master;
        server.MessageReceiver = go.AddComponent<MessageReceiver>();
        Messenger messenger = Obj("News", go).AddComponent<Messenger>();
        messenger.masterUrl = message;
        // One messenger, on a child of the server object, reads from the message URL.
        server.MessageReceiver.messengers = new[] { messenger };
        server.CustomData = go.AddComponent<CustomData>();
        server.CodeRedeemer = go.AddComponent<CodeRedeemer>();

        SocialPanel p = Obj("Panel", scene).AddComponent<SocialPanel>();
        GameObject game = p.gamePanel = Obj("Game", p.gameObject);
        p.gameIcon = Obj("Icon", game).AddComponent<Image>();
        p.gameName = T("Name", game);
        p.gameDescription = T("Description", game);
        p.gameLinkButtonText = T("Link", game);
        p.gameLinkRewardGO = Obj("Reward", game);
        p.gameLinkRewardText = T("Price", p.gameLinkRewardGO);
        GameObject msg = p.messagePanel = Obj("Message", p.gameObject);
        p.messageSubject = T("Subject", msg);
        p.messageBody = T("Body", msg);
        p.messageLinkButton = Obj("Link", msg);
        p.messageLinkButtonText = T("Title", p.messageLinkButton);
        p.messageLinkButtonReward = Obj("Reward", p.messageLinkButton);
        p.messageLinkButtonRewardPrice = T("Price", p.messageLinkButtonReward);
        p.messageGotItButton = Obj("GotIt", msg);
        p.messageGotItButtonReward = Obj("Reward", p.messageGotItButton);
        p.messageGotItButtonRewardPrice = T("Price", p.messageGotItButtonReward);
        p.messageCancelButton = Obj("Cancel", msg);
        // The raycaster is on a separate canvas object; the panel turns it off while a panel is
        // open.
        p.backgroundRaycasters = new[] { Obj("Canvas", scene).AddComponent<GraphicRaycaster>() };
        // Both panels start hidden, so only the panel's own logic shows them.
        game.SetActive(false);
        msg.SetActive(false);
        scene.SetActive(true);
        // Five frames let loading finish and the panel choose what to show.
        Frames(5);
        return p;
    }

    private static SocialPanel Rebuild(SocialPanel p, string master, string message)
    {
        // The panel's parent is the scene root, so this removes the whole old build; the frame
        // makes the destruction take effect before building again.
        Object.Destroy(p.transform.parent.gameObject);
        Frames(1);
        return Build(master, message);
    }

    [Fact]
    public void OtherGameShowsOnceThenMessageLinkRuns()
    {
        string master = Game("KX"), message = Message(true);
        SocialPanel p = Build(master, message);

        Assert.True(p.gamePanel.activeSelf);
        Assert.False(p.messagePanel.activeSelf);
        // The game's reward tier 2 shows as 60, while the message's tier 1 shows as 30 further
        // down.
        Assert.Equal(("Dice", "Roll it", "Get it", "60"), (p.gameName.text, p.gameDescription.text, p.gameLinkButtonText.text, p.gameLinkRewardText.text));
        Assert.True(p.gameLinkRewardGO.activeSelf);
        // The icon sprite is expected to be 3 by 2.
        Assert.Equal((3f, 2f), (p.gameIcon.sprite.rect.width, p.gameIcon.sprite.rect.height));
        Assert.False(p.backgroundRaycasters[0].enabled);

        // Tapping opens link_GooglePlay for the Android platform listed, hides the game panel and
        // turns the raycaster back on.
        p.NewGameLinkTapped();
        Assert.Contains("OpenURL: gp://dice", Log);
        Assert.False(p.gamePanel.activeSelf);
        Assert.True(p.backgroundRaycasters[0].enabled);

        // The same version 1 comes again, so the game is filtered as seen and the message comes up
        // instead.
        p = Rebuild(p, master, message);
        Assert.Contains("NewGame: Filtered by version", Log);
        Assert.False(p.gamePanel.activeSelf);
        Assert.True(p.messagePanel.activeSelf);
        Assert.Equal(("Read", "30"), (p.messageLinkButtonText.text, p.messageLinkButtonRewardPrice.text));
        // With useLink true the link button shows, got-it is hidden and cancel is available.
        Assert.Equal((true, false, true), (p.messageLinkButton.activeSelf, p.messageGotItButton.activeSelf, p.messageCancelButton.activeSelf));

        p.MessageLinkTapped();
        Assert.Contains("OpenURL: web://news", Log);
        Assert.False(p.messagePanel.activeSelf);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void OwnOrBrokenGameGivesMessageResolvedOnce(bool own)
    {
        // The game with ID DL is expected to be filtered by game ID; the other case is a cut-off
        // JSON file that cannot be parsed.
        string master = own ? Game("DL") : Write("game.txt", "{\"version\": 1,"), message = Message(false);
        SocialPanel p = Build(master, message);

        Assert.Contains(own ? "NewGame: Filtered by GameID" : "JSON file can not be parsed!", Log);
        Assert.False(p.gamePanel.activeSelf);
        Assert.True(p.messagePanel.activeSelf);
        // Tier 1 shows as 30 on the got-it button's reward.
        Assert.Equal(("Hi", "News", "30"), (p.messageSubject.text, p.messageBody.text, p.messageGotItButtonRewardPrice.text));
        Assert.Equal((false, true, true), (p.messageLinkButton.activeSelf, p.messageGotItButton.activeSelf, p.messageGotItButtonReward.activeSelf));
        Assert.False(p.backgroundRaycasters[0].enabled);

        // Got it closes the message without opening any link.
        p.MessageGotItTapped();
        Assert.False(p.messagePanel.activeSelf);
        Assert.DoesNotContain("OpenURL", Log);

        // After the rebuild neither the game nor the answered message shows, and the raycaster
        // stays on.
        p = Rebuild(p, master, message);
        Assert.False(p.gamePanel.activeSelf);
        Assert.False(p.messagePanel.activeSelf);
        Assert.True(p.backgroundRaycasters[0].enabled);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void TestModeGameShowsOnlyOnTestDevices(bool listed)
    {
        // The device list always has another entry; only when listed is this device's identifier
        // added.
        string devices = "[\"other\"" + (listed ? ", \"" + SystemInfo.deviceUniqueIdentifier + "\"]" : "]");
        SocialPanel p = Build(Game("KX", "true, \"testDevices\": " + devices), Message(false));

        Assert.Equal(listed, p.gamePanel.activeSelf);
        Assert.Equal(!listed, p.messagePanel.activeSelf);
        // The TestMode filter line is logged exactly when the device is not listed, and then the
        // message shows instead.
        Assert.Equal(!listed, Log.Contains("NewGame: Filtered by TestMode"));
    }
}
