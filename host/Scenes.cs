// The four scenes, built in code as their scene files would hold them: the objects, the field
// values the editor would set and what each button is wired to. No logic of the game.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>Bet item IDs 0 to 5 and the reels' symbols, in this order.</summary>
    public static readonly string[] Symbols = { "bau", "cua", "tom", "ca", "ga", "nai" };
    /// <summary>
    /// The distance between neighbouring symbol images, on each reel and on the menu banner. Shown
    /// looks for a reel's window one spacing above its end point, so the two must agree.
    /// </summary>
    public const float Spacing = 1;

    /// <summary>Lines of the screen that are not texts: the chosen chip, the reels, the banner.</summary>
    public static Func<string> Extra;

    /// <summary>
    /// Program's Engine.Start("load") picks the first scene by its key here.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["load"] = Load;
        Engine.Scenes["main"] = MainMenu;
        Engine.Scenes["play"] = Play;
        Engine.Scenes["bxh"] = Bxh;
    }

    /// <summary>
    /// The position is set before SetParent with worldPositionStays true, so x and y stay world
    /// coordinates whatever the parent is. An object built inactive also hides its children, and
    /// Program's Visible and Screen skip them.
    /// </summary>
    static GameObject Obj(string name, Transform parent = null, bool active = true, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        go.transform.SetParent(parent, true);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// The object is always built active; only Obj can build a hidden one.
    /// </summary>
    static T Add<T>(string name, Transform parent = null, float x = 0, float y = 0) where T : Component, new()
    {
        return Obj(name, parent, true, x, y).AddComponent<T>();
    }

    static Text Label(string name, Transform parent, string text = "")
    {
        Text t = Add<Text>(name, parent);
        t.text = text;
        return t;
    }

    /// <summary>
    /// onClick is assigned, not added to. A later assignment therefore replaces the handler, which
    /// is how the gift button's null is filled in once AdManager exists.
    /// </summary>
    static Button Btn(string name, Transform parent, Action click)
    {
        Button b = Add<Button>(name, parent);
        b.onClick = click;
        return b;
    }

    /// <summary>A popup built hidden, with its message and a close button.</summary>
    static GameObject Popup(string name, Transform parent, out Text message, string close)
    {
        GameObject popup = Obj(name, parent, false);
        // The message label is named "lb" plus the popup's name, for example "lbNhanTien".
        message = Label("lb" + name, popup.transform);
        // The close button hides the popup through the captured local and calls nothing on the
        // popup's owner.
        Btn(close, popup.transform, () => popup.SetActive(false));
        return popup;
    }

    /// <summary>A private [SerializeField], as the editor sets it.</summary>
    static void Set(object target, string field, object value)
    {
        // This finds only fields declared on the target's own type, because private fields of a
        // base type are not returned this way. A wrong name gives null, and SetValue then throws.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    static Sprite[] Sprites(params string[] names)
    {
        // Each sprite carries only its name, which Screen and Extra print back.
        return names.Select(n => new Sprite(n)).ToArray();
    }

    static void Load()
    {
        // Clears the previous scene's extra lines; this scene adds none.
        Extra = null;
        Obj("EventManager").AddComponent<EventManager>();
        Obj("ScoreManager").AddComponent<ScoreManager>();
        GameObject sound = Obj("SoundScripts");
        sound.AddComponent<AudioSource>();
        SoundScripts s = sound.AddComponent<SoundScripts>();
        // GetFields without flags returns only public fields. Each public AudioClip field gets a
        // clip named after that field, as the editor would assign it.
        foreach (FieldInfo f in typeof(SoundScripts).GetFields().Where(f => f.FieldType == typeof(AudioClip)))
        {
            f.SetValue(s, new AudioClip(f.Name));
        }
        Obj("Carry").AddComponent<Carry>();
        Obj("AdmobManager").AddComponent<AdmobManager>();
        Obj("LoadScreen").AddComponent<LoadScreen>();
        Label("title", null, "Bầu cua tôm cá");
    }

    static void MainMenu()
    {
        Transform canvas = Obj("Canvas").transform;
        MainUI ui = Add<MainUI>("MainUI");
        Btn("play", canvas, ui.OnPlayGame);
        Btn("ranking", canvas, ui.OnOpenBxh);
        Btn("rate", canvas, ui.OnRateGame);
        FacebookManager fb = Add<FacebookManager>("FacebookManager");
        Btn("share", canvas, fb.Share);

        ui.popupFb = Add<PopUpScritps>("PopupFb", canvas);
        ui.popupFb.lbContent = Label("lbContent", ui.popupFb.transform);
        Btn("ok", ui.popupFb.transform, ui.popupFb.OnClose);

        PopupTenNguoiChoi ten = Add<PopupTenNguoiChoi>("TenNguoiChoi", canvas);
        Label("lbTen", ten.transform, "Nhập tên người chơi");
        // Because this field is named "localname", "type localname X" fills it; the sign-in
        // popup's field is "name".
        ten.txtTen = Add<InputField>("localname", ten.transform);
        Btn("save", ten.transform, ten.LuuTen);
        ui.TenNguoiChoi = ten.gameObject;

        MainScroll scroll = Add<MainScroll>("MainScroll");
        // The banner runs between pEnd at x -3 and pStart at x 3. Its six images start at -3 plus
        // (i+1) spacings, which gives x = -2, -1, 0, 1, 2 and 3.
        scroll.pEnd = Obj("pEnd", scroll.transform, true, -3).transform;
        scroll.pStart = Obj("pStart", scroll.transform, true, 3).transform;
        scroll.lstSprite = Sprites(Symbols);
        scroll.lstImg = Symbols.Select((s, i) => Add<Image>("img", scroll.transform, -3 + (i + 1) * Spacing)).ToArray();
        scroll.Speed = 1;
        // Sorting by x makes the banner line read the symbols left to right as they move, not in
        // lstImg order.
        Extra = () => "banner: " + string.Join(" ", scroll.lstImg.OrderBy(i => i.transform.position.x).Select(i => i.sprite.name));

        PopupThoatGame thoat = Add<PopupThoatGame>("PopupThoatGame");
        thoat.popup = Obj("popupThoat", canvas);
        Label("lbThoat", thoat.popup.transform, "Bạn có muốn thoát game?");
        Btn("stay", thoat.popup.transform, thoat.Huy);
        Btn("exit", thoat.popup.transform, thoat.Thoat);
        Btn("quit", canvas, thoat.OnHomButton);
        Sound(canvas);

        // Kept across scenes with its popups, which are its children.
        PlayFabAuthManager auth = Add<PlayFabAuthManager>("PlayFabAuthManager");
        // The sign-in, gift and rename popups are hidden children of the manager. They share its
        // lifetime and stay hidden until something sets them active.
        auth.PopupDangNhap = Obj("PopupDangNhap", auth.transform, false);
        auth.lbLogin = Label("lbLogin", auth.PopupDangNhap.transform);
        auth.loadingObj = Label("loading", auth.PopupDangNhap.transform, "Đang đăng nhập...").gameObject;
        auth.BtThuLai = Btn("retry", auth.PopupDangNhap.transform, auth.ThuDangNhapLai).gameObject;
        auth.BtHuy = Btn("cancel", auth.PopupDangNhap.transform, auth.HuyDangNhap).gameObject;
        auth.PopupTangQua = Obj("PopupTangQua", auth.transform, false);
        Label("lbTangQua", auth.PopupTangQua.transform, "Quà đăng nhập mỗi ngày: 500K");
        // Collect only hides the popup.
        Btn("collect", auth.PopupTangQua.transform, () => auth.PopupTangQua.SetActive(false));
        auth.PopupDoiTen = Obj("PopupDoiTen", auth.transform, false);
        auth.lbTextDoiTen = Label("lbTextDoiTen", auth.PopupDoiTen.transform, "Nhập tên để vào bảng xếp hạng");
        auth.txtTen = Add<InputField>("name", auth.PopupDoiTen.transform);
        auth.BtDoiTen = Btn("rename", auth.PopupDoiTen.transform, auth.DoiTen);
        auth.BtHuyDoiTen = Btn("skip", auth.PopupDoiTen.transform, auth.HuyDoiTen);
    }

    static void Sound(Transform canvas)
    {
        SoundBt bt = Add<SoundBt>("SoundBt");
        Btn("sound", canvas, bt.OnSoundClick);
        bt.OnSound = Label("sound", bt.transform, "on").gameObject;
        // The button and both state labels are named "sound". The labels hang under SoundBt, not
        // the canvas, and whichever one is active prints as "sound: on" or "sound: off".
        bt.OffSound = Label("sound", bt.transform, "off").gameObject;
    }

    static void Play()
    {
        Transform canvas = Obj("Canvas").transform;
        // Made before TimeManager, whose Awake needs it.
        ThoiGianHienHopQua qua = Add<ThoiGianHienHopQua>("ThoiGianHienHopQua");
        // The button is built with no handler. Its click is set to the ads popup further down,
        // once AdManager exists.
        qua.btQua = Btn("gift", canvas, null);
        qua.lbThoiGian = Label("lbThoiGian", qua.btQua.transform);
        Obj("TimeManager").AddComponent<TimeManager>();

        GameManager gm = Add<GameManager>("GameManager");
        gm.lbScore = Label("lbScore", canvas);
        gm.lbScore.transform.position = new Vector3(0, 5, 0);
        // posTien is the score label's own transform, at (0, 5).
        gm.posTien = gm.lbScore.transform;
        Sprite[] symbols = Sprites(Symbols);
        gm.slot1 = Reel(0, symbols);
        gm.slot2 = Reel(1, symbols);
        gm.slot3 = Reel(2, symbols);
        gm.itemDatCuocs = new ItemDatCuoc[6];
        for (int i = 0; i < 6; i++)
        {
            // The bets form two rows of three. x is -2, 0 or 2 by i mod 3, and y is 1 for bets 0
            // to 2 and -1 for bets 3 to 5, so bet4 sits at (0, -1).
            ItemDatCuoc item = Add<ItemDatCuoc>("bet" + i, canvas, -2 + i % 3 * 2, i < 3 ? 1 : -1);
            item.ID = i;
            // The label takes the symbol's name, for example "bau" for bet0.
            item.lb = Label(Symbols[i], item.transform).gameObject.AddComponent<TextThongBao>();
            // item is declared inside the loop, so each button's lambda bets on its own item.
            item.gameObject.AddComponent<Button>().onClick = () => gm.Cuoc(item);
            gm.itemDatCuocs[i] = item;
        }
        gm.lstTextThongBao = Enumerable.Range(0, 3).Select(i => Label("payout", canvas).gameObject.AddComponent<TextThongBao>()).ToArray();

        gm.imgDangChon = Add<Image>("chip", canvas);
        gm.spriteMenhGia = Sprites("2K", "5K", "10K", "20K", "50K", "100K", "200K", "500K");
        for (int i = 0; i < 8; i++)
        {
            // This copy is needed because every lambda in a for loop shares the one variable i,
            // which ends at 8. Without it, every chip button would call ChonTienCuoc(8).
            int id = i;
            Btn("chip" + i, canvas, () => gm.ChonTienCuoc(id));
        }
        gm.m_Tien = Add<TienScript>("tien");
        gm.m_Tien.render = gm.m_Tien.gameObject.AddComponent<SpriteRenderer>();
        Engine.Prefab(gm.m_Tien.gameObject);
        // The user taps this as "auto". No button carries that name, so Program flips it as a
        // toggle.
        gm.CheckTuDong = Add<Toggle>("auto", canvas);
        Btn("spin", canvas, gm.Quay);
        Btn("reset", canvas, gm.ResetCuoc);

        PopupRateGame rate = Add<PopupRateGame>("PopupRateGame", canvas);
        Label("lbRate", rate.transform, "Bạn thích trò chơi? Hãy đánh giá 5 sao!");
        Btn("rate", rate.transform, rate.OnRate);
        Btn("later", rate.transform, rate.OnClose);
        gm.PopupRate = rate.gameObject;

        AdManager ads = Add<AdManager>("AdManager");
        // The out parameter writes the message label straight into AdManager's field.
        ads.PopupNhanTien = Popup("NhanTien", canvas, out ads.lbThongBaoNhanTien, "ok");
        ads.AdsPopup = Popup("Ads", canvas, out ads.lbThongBao, "no");
        Btn("watch", ads.AdsPopup.transform, ads.OnShowAd);
        qua.btQua.onClick = ads.OnShowPopupAds;
        // These private fields are set by name, so each string must match AdManager's field
        // exactly or Set throws.
        Set(ads, "btQua", qua.btQua.gameObject);
        Set(ads, "m_ThoiGianQua", qua);
        Set(ads, "m_GameManager", gm);
        gm.m_ads = ads;
        gm.ThongBaoCuoc = Popup("ThongBaoCuoc", canvas, out gm.lbThongBaoCuoc, "close");
        gm.ThongBaoKhongDuTien = Popup("ThongBaoKhongDuTien", canvas, out gm.lbThongBaoKhongDuTien, "close");

        PopupThoatManChoi thoat = Add<PopupThoatManChoi>("PopupThoatManChoi", canvas);
        Label("lbThoat", thoat.transform, "Bạn có muốn về màn hình chính?");
        Btn("stay", thoat.transform, thoat.Huy);
        Btn("exit", thoat.transform, thoat.Thoat);
        Btn("home", canvas, thoat.OnHomButton);
        gm.popup = thoat.gameObject;
        Sound(canvas);

        // The chip line is blank until a chip sprite is set. The table count uses activeSelf, so a
        // chip still counts under an inactive parent.
        Extra = () => "chip: " + gm.imgDangChon.sprite?.name
            + "\nreels: " + string.Join(" ", new[] { gm.slot1, gm.slot2, gm.slot3 }.Select(Shown))
            + "\ntable: " + Engine.Objects.Count(o => o.activeSelf && o.GetComponent<TienScript>() != null) + " chips";
    }

    /// <summary>Six symbol images, one spacing apart above the reel's end point.</summary>
    static Slot Reel(int id, Sprite[] symbols)
    {
        Slot slot = Add<Slot>("slot" + id);
        slot.ID = id;
        // The reels sit at x -2, 0 and 2, the same columns as the bets.
        float x = -2 + id * 2;
        slot.pEnd = Obj("pEnd", slot.transform, true, x, 3).transform;
        // Images start one spacing above pEnd. For reel 0, pEnd is at (-2, 3) and images 0 to 5
        // sit at y 4 to 9.
        slot.lstImg = symbols.Select((s, i) => Add<Image>("img", slot.transform, x, 3 + (i + 1) * Spacing)).ToArray();
        for (int i = 0; i < 6; i++)
        {
            // Sprites follow the Symbols order, so the lowest image is bau and Shown gives bau for
            // a reel that has not been spun yet.
            slot.lstImg[i].sprite = symbols[i];
        }
        return slot;
    }

    /// <summary>The symbol in the reel's window, one spacing above its end point.</summary>
    static string Shown(Slot slot)
    {
        Vector3 window = slot.pEnd.position + new Vector3(0, Spacing, 0);
        // The image nearest the window wins, and on a tie OrderBy keeps lstImg order, so the lower
        // index is taken. For example, right after building, reel 1's window is at (0, 4), where
        // image 0 sits at distance 0.
        return slot.lstImg.OrderBy(i => (i.transform.position - window).magnitude).First().sprite.name;
    }

    static void Bxh()
    {
        // This scene prints no extra lines.
        Extra = null;
        ArenaManager arena = Add<ArenaManager>("ArenaManager");
        // These labels have no parent, so no hidden parent can hide them.
        arena.lbName = Label("name", null);
        arena.lbXephang = Label("rank", null);
        arena.lbTaiSan = Label("assets", null);
        arena.m_Parent = Obj("rows").transform;
        arena.m_Item = Add<ItemRankScripts>("row");
        arena.m_Item.lbNum = Label("#", arena.m_Item.transform);
        arena.m_Item.lbName = Label("player", arena.m_Item.transform);
        arena.m_Item.lbScore = Label("score", arena.m_Item.transform);
        Engine.Prefab(arena.m_Item.gameObject);
        // The loading screen is the object that ArenaManager's Escape checks.
        arena.m_Loading = Add<LoadingScripts>("loading");
        // The loading object is its own canvas, so hiding that canvas also hides the loading text
        // under it.
        arena.m_Loading.canvas = arena.m_Loading.gameObject;
        arena.m_Loading.goLoad = Label("lbLoading", arena.m_Loading.transform, "Đang tải...").gameObject;
        Btn("back", null, arena.OnBack);
    }
}
