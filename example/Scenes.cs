// The part Unity takes from its scene and prefab files: the scenes Home, StageSelect and Main and the
// prefabs the scripts load, built in code from the game's components with their serialized fields
// set. Art and sounds are blank placeholders with a name.
using System;
using System.Linq;
using System.Reflection;
using NendUnityPlugin.AD;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public static class Scenes
{
    public static void Register()
    {
        // AddPrefab runs each factory once in template mode, so these objects never wake and never
        // show up in a listing. Scaled shrinks x and y to 0.8 and keeps z at 1.
        Engine.AddPrefab("Prefabs/circle", () => Scaled(Obj("circle", null, typeof(SpriteRenderer), typeof(LineRenderer),
            typeof(CircleClickHandler), typeof(CircleMovement), typeof(DrawBezier), typeof(TrailBezier), typeof(TrailFinger),
            typeof(EmitCircleCtl), typeof(CircleResonanceCtl), typeof(PointerMovement)), 0.8f));
        Engine.AddPrefab("Prefabs/circle_simple", () => {
            // The CircleSprite child belongs to the template too, so each instance gets its own
            // copy of it.
            var circle = Tagged(Obj("circle_simple", null, typeof(SpriteRenderer), typeof(LineRenderer), typeof(SimpleCircleMovement), typeof(SimpleDrawBezier)), TagName.CircleSimple);
            Obj("CircleSprite", circle, typeof(SpriteRenderer));
            return circle;
        });
        Engine.AddPrefab("Prefabs/CircleDirection", () => Tagged(Obj("CircleDirection", null, typeof(SpriteRenderer)), TagName.CircleDirection));
        Engine.AddPrefab("Prefabs/EmissionCircle", () => Scaled(Obj("EmissionCircle", null, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(EmitCircle)), 0.2f));
        Engine.AddPrefab("Prefabs/CircleResonance", () => Obj("CircleResonance", null, typeof(SpriteRenderer), typeof(CircleResonance)));
        Engine.AddPrefab("Prefabs/Pointer", () => Obj("Pointer", null, typeof(SpriteRenderer)));
        Engine.AddPrefab("Prefabs/StageSelect/Cell", Cell);
        // A scene builder runs every time its scene loads, so each load makes fresh objects
        // instead of reusing old ones.
        Engine.AddScene("Home", Home);
        Engine.AddScene("StageSelect", StageSelect);
        Engine.AddScene("Main", MainScene);
    }

    static GameObject Cell()
    {
        // ImgLock starts inactive. Copies keep that setting, so the lock stays hidden until a
        // script shows it.
        var cell = Tagged(UI("Cell", null, typeof(Image), typeof(Button), typeof(StageClick)), TagName.Cell);
        Label("TxtWave", cell, "");
        UI("ImgStar", cell, typeof(Image)).GetComponent<Image>().sprite = Art("star_clear");
        var imgLock = UI("ImgLock", cell, typeof(Image));
        imgLock.GetComponent<Image>().sprite = Art("lock");
        imgLock.SetActive(false);
        return cell;
    }

    /// <summary>
    /// What every scene has: camera, sounds, services and the settings dialog.
    /// </summary>
    static ShowHideDialog Common(bool main)
    {
        // Blur is attached but disabled, so the camera starts unblurred. The camera sits 10 units
        // back along z from the plane at z 0.
        var camera = Tagged(Obj("Main Camera", null, typeof(Camera), typeof(Blur)), TagName.MainCamera);
        camera.transform.position = new Vector3(0, 0, -10);
        camera.GetComponent<Blur>().enabled = false;
        Obj("BGM", null, typeof(AudioSource), typeof(SoundSingleton));
        // The SE object always gets the button sounds. It gets the gameplay sounds only when main
        // is true, and only MainScene passes true.
        var se = Obj("SE", null);
        var seBtn = se.AddComponent<SEBtn>();
        seBtn.selectAudioClip = Clip("select");
        seBtn.deselectAudioClip = Clip("deselect");
        if (main) {
            var seAction = se.AddComponent<SEAction>();
            seAction.holdAudioClip = Clip("hold");
            seAction.completedAudioClip = Clip("completed");
            seAction.popAudioClip = Clip("pop");
            // The mixer group carries only a name, like the placeholder clips.
            seAction.amgSuccessed = new AudioMixerGroup { name = "Successed" };
            seAction.successedAudioClips = new[] { Clip("success1"), Clip("success2"), Clip("success3") };
        }
        Obj("Services", null, typeof(MyEveryplayInitializer), typeof(EldaRixObserver));
        // The settings dialog's canvas starts disabled. ShowHideDialog receives that same Canvas
        // through its canvas field.
        var dialog = CanvasObject("SettingsDialog", false);
        var showHide = Set(dialog.AddComponent<ShowHideDialog>(), "canvas", dialog.GetComponent<Canvas>());
        var sound = Button("Sound", dialog);
        var check = UI("Check", sound, typeof(Image)).GetComponent<Image>();
        // The check image is a child of the Sound button and is handed to SoundOnOff along with
        // the two colours. Clicking the button calls Toggle.
        Listen(sound, Set(sound.AddComponent<SoundOnOff>(), "onColor", new Color(0.45f, 0.77f, 0.6f), "offColor", Color.gray, "imgCheck", check).Toggle);
        Listen(Button("Close", dialog), showHide.Hide);
        // The dialog is returned so a scene can wire its own Settings button to Show. StageSelect
        // and MainScene ignore the result and have no such button.
        return showHide;
    }

    static void Home()
    {
        var settings = Common(false);
        var canvas = CanvasObject("Canvas", true);
        // The Japanese text is the default. Because the English size is 60, not 0, Localize also
        // gives it an English font.
        Localize(Label("Title", canvas, "レベルをえらぶ"), "Choose a level", 60);
        var levels = UI("Levels", canvas);
        var pages = UI("Pages", levels, typeof(HorizontalLayoutGroup));
        // Pages is the content of the stepping scroll, and with vertical off it scrolls only
        // sideways.
        var scroll = levels.AddComponent<SteppingScrollRect>();
        scroll.content = (RectTransform)pages.transform;
        scroll.vertical = false;
        // This builds two level pages, Level1 and Level2. Each is a button with a preferred width
        // of 600, and its LevelClick learns its level number and its two labels.
        for (int level = 1; level <= 2; level++) {
            var page = Button("Level" + level, pages, typeof(LayoutElement), typeof(SceneUtil));
            page.GetComponent<LayoutElement>().preferredWidth = 600;
            Listen(page, Set(page.AddComponent<LevelClick>(), "TxtLevel", Label("TxtLevel", page, ""), "TxtStarCount", Label("TxtStarCount", page, ""), "Level", level).Click);
        }
        // Pages has no LayoutElement of its own, so this finds one on a page, and every page is
        // 600 wide. The canvas transform fills canvasRT.
        Set(pages.AddComponent<SetLayoutPadding>(), "canvasRT", canvas.transform, "itemElement", pages.GetComponentInChildren<LayoutElement>());
        Button("Review", canvas, typeof(GoReview));
        // The Settings button opens the dialog that Common built for this scene.
        Listen(Button("Settings", canvas), settings.Show);
    }

    static void StageSelect()
    {
        // The returned dialog is ignored: this scene builds no Settings button.
        Common(false);
        var canvas = CanvasObject("Canvas", true);
        var title = Label("Title", canvas, "");
        var starCount = Label("StarCount", canvas, "");
        var scroll = UI("Scroll", canvas);
        var content = UI("Content", scroll, typeof(GridLayoutGroup), typeof(SetupGrid));
        var scrollbar = UI("Scrollbar", scroll, typeof(Scrollbar));
        UI("Handle", scrollbar, typeof(Image));
        // This scroll is vertical only and is tied to the Scrollbar built just above.
        var scrollRect = scroll.AddComponent<ScrollRectPlus>();
        scrollRect.content = (RectTransform)content.transform;
        scrollRect.horizontal = false;
        scrollRect.verticalScrollbar = scrollbar.GetComponent<Scrollbar>();
        var back = Button("Back", canvas, typeof(SceneUtil));
        Listen(back, back.GetComponent<SceneUtil>().GoToHome);
        // The preview generator lives on its own root object and is given the canvas, the grid
        // content and the two labels it fills.
        Set(Obj("Previews", null).AddComponent<StagePreviewGenerator>(), "canvas", canvas.GetComponent<Canvas>(), "Content", content, "Title", title, "StarCount", starCount);
    }

    static void MainScene()
    {
        Common(true);
        // One wall is made for each value of the enum, each named "Wall" plus that value.
        foreach (AdjustWall.Direction direction in Enum.GetValues(typeof(AdjustWall.Direction))) {
            Set(Obj("Wall" + direction, null).AddComponent<AdjustWall>(), "direction", direction);
        }
        var game = Obj("Game", null, typeof(GameCtl), typeof(StageGenerator), typeof(CircleGenerator));
        var canvas = CanvasObject("Canvas", true);
        Label("StageTitle", canvas, "").gameObject.AddComponent<StageTitle>();
        Button("Restart", canvas, typeof(Image), typeof(TapToFade));

        // The result dialog starts with its canvas disabled. Its ShowSuccessDialog is filled in at
        // the end, once every part exists.
        var dialog = CanvasObject("ResultDialog", false);
        var showSuccess = dialog.AddComponent<ShowSuccessDialog>();
        var sceneUtil = dialog.AddComponent<SceneUtil>();
        var message = Localize(Label("Message", dialog, "クリア！"), "CLEAR!", 0);
        var face = UI("Face", dialog, typeof(Image)).GetComponent<Image>();
        face.sprite = Art("face_smile");
        var next = Button("Next", dialog);
        Listen(next, sceneUtil.GoNext);
        var txtNext = Localize(Label("TxtNext", next, "つぎへ"), "Next", 0);
        // TxtNext and TxtRetry are both children of the Next button. Only TxtNext starts enabled.
        var txtRetry = Localize(Label("TxtRetry", next, "もういちど"), "Retry", 0);
        txtRetry.enabled = false;
        Listen(Button("Retry", dialog), game.GetComponent<GameCtl>().Retry);
        Listen(Button("Home", dialog), sceneUtil.GoToHome);
        var thumbnail = UI("Thumbnail", dialog, typeof(Image), typeof(LastThumbnailSprite));
        ((RectTransform)thumbnail.transform).sizeDelta = new Vector2(400, 400);
        var replay = Button("Replay", dialog, typeof(EveryplayClick));
        Listen(replay, replay.GetComponent<EveryplayClick>().ClickScreenshot);
        var share = Button("Share", dialog, typeof(EveryplayClick));
        Listen(share, share.GetComponent<EveryplayClick>().ClickShare);
        var banner = UI("Banner", dialog, typeof(NendAdBanner));

        // Set runs last so that every referenced object exists. The names must match the fields of
        // ShowSuccessDialog exactly.
        Set(showSuccess, "successMsg", message, "imgFace", face, "spriteSad", Art("face_sad"), "txtNext", txtNext, "txtRetry", txtRetry,
            "btnNext", next.GetComponent<Button>(), "lastThumbnailSprite", thumbnail.GetComponent<LastThumbnailSprite>(), "nendAdBanner", banner.GetComponent<NendAdBanner>());
        Set(game.GetComponent<GameCtl>(), "showSuccessDialog", showSuccess);
    }

    static GameObject Obj(string name, GameObject parent, params Type[] types)
    {
        var go = new GameObject(name, types);
        if (parent != null) {
            // Passing false keeps the local values, so a child sits at its parent's local origin
            // with the scale set here.
            go.transform.SetParent(parent.transform, false);
        }
        return go;
    }

    static GameObject UI(string name, GameObject parent, params Type[] types)
    {
        // The RectTransform is given when the object is built, so transform is already a
        // RectTransform and later casts succeed. The other types are added after it, in order.
        var go = Obj(name, parent, typeof(RectTransform));
        Array.ForEach(types, t => go.AddComponent(t));
        return go;
    }

    static GameObject CanvasObject(string name, bool enabled)
    {
        var go = UI(name, null, typeof(Canvas));
        ((RectTransform)go.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
        go.GetComponent<Canvas>().enabled = enabled;
        return go;
    }

    static GameObject Button(string name, GameObject parent, params Type[] types)
    {
        // The Button component comes first, followed by any extra types given.
        return UI(name, parent, new[] { typeof(Button) }.Concat(types).ToArray());
    }

    static void Listen(GameObject button, UnityAction call)
    {
        button.GetComponent<Button>().onClick.AddPersistentListener(call);
    }

    static Text Label(string name, GameObject parent, string text)
    {
        var label = UI(name, parent, typeof(Text)).GetComponent<Text>();
        label.text = text;
        return label;
    }

    static Text Localize(Text text, string english, int englishFontSize)
    {
        var localizer = text.gameObject.AddComponent<TextLocalizer>();
        localizer.englishText = english;
        localizer.englishFontSize = englishFontSize;
        // A size of 0 means no English font is assigned. For example, Title gets one at size 60,
        // while the result dialog labels keep their own font.
        localizer.englishFont = englishFontSize == 0 ? null : new Font { name = "English" };
        return text;
    }

    static GameObject Tagged(GameObject go, string tag)
    {
        go.tag = tag;
        return go;
    }

    static GameObject Scaled(GameObject go, float scale)
    {
        go.transform.localScale = new Vector3(scale, scale, 1);
        return go;
    }

    static AudioClip Clip(string name)
    {
        // The clip holds only a name.
        return new AudioClip { name = name };
    }

    static Sprite Art(string name)
    {
        // The sprite holds only a name, which Show prints.
        return new Sprite { name = name };
    }

    /// <summary>
    /// Sets serialized fields by name, as a scene file does.
    /// </summary>
    static T Set<T>(T component, params object[] namesAndValues)
    {
        // The arguments come in pairs: a field name at an even index and its value after it. For
        // example, Set(x, "a", 1, "b", 2) sets two fields, and an odd count leaves the last name
        // without a value.
        for (int i = 0; i < namesAndValues.Length; i += 2) {
            var type = component.GetType();
            FieldInfo field = null;
            // GetField on the runtime type does not return private fields declared in base
            // classes, so the search climbs BaseType until one matches. A name that is found
            // nowhere runs the search past object and fails with an exception.
            for (; field == null; type = type.BaseType) {
                field = type.GetField((string)namesAndValues[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            // The value is stored as given, so its type must fit the field, for example a boxed
            // int for LevelClick's Level.
            field.SetValue(component, namesAndValues[i + 1]);
        }
        return component;
    }
}
