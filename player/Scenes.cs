// The scene setups that the engine's scene files would hold: each builds only what the code reads,
// its controllers, the objects and prefabs their fields point at, and the list sizes the code
// indexes. Every field still null that holds a GameObject or an engine or NGUI component gets a
// blank object of its type, as a scene gives each reference something. Art stays blank.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
    static readonly List<GameObject> built = new List<GameObject>();

    // The prefabs set up so far, by name, as the inspector hands them to a button's handler.
    public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

    public static void Build(int index)
    {
        built.Clear();
        switch (index)
        {
            case 0: Title(); break;
            case 1: Loading(); break;
            case 2: Hub(); break;
            case 3: Stage(); break;
            case 4: BallGame(); break;
            case 5: DefenceGame(); break;
            case 6: Intro(); break;
        }
        foreach (GameObject go in built.ToList()) FillTree(go);
    }

    // Scenes 2 to 5 are set up in their own files.
    static partial void Hub();
    static partial void Stage();
    static partial void BallGame();
    static partial void DefenceGame();

    // Scene 0: cRoot (with the sign-in service and the cloud variables, kept across scenes), the
    // back-key router, and the title with its service agreement popup.
    static void Title()
    {
        cRoot root = Add<cRoot>("cRoot");
        root._loadScene = _eGameRule.MainScene;
        root.gameObject.AddComponent<cGoogldPlayService>();
        root.gameObject.AddComponent<CloudVariables>();
        root.gameObject.AddComponent<cGoogld>();
        Add<cPopupAndBackKey>("cPopupAndBackKey");

        cHomScene home = Add<cHomScene>("cHomScene");
        GameObject popup = Child("PopupService", home.transform);
        ServicePopup(popup)._homescene = home;
        home._popupService = Off(popup);
        home._labelversion = Add<UILabel>("LabelVersion", home.transform);
        home._Progress = Off(Child("Progress", home.transform));

        // cRoot's agreement popup, which the shop's free rubies and picks open in the hub: with no
        // home scene it closes through the popup stack.
        root._popupService = ServicePopup(Prefab("Prefabs/PopupService")).gameObject;
    }

    // The service agreement popup: its two check boxes (passed to its buttons by name) and the
    // "all agreed" label, hidden until ticked.
    static cPopupService ServicePopup(GameObject popup)
    {
        Off(Child("CheckService", popup.transform));
        Off(Child("CheckInformation", popup.transform));
        GameObject all = Off(Child("LabelAll", popup.transform));
        cPopupService service = popup.AddComponent<cPopupService>();
        service._LabelAll = all;
        return service;
    }

    // Scene 6: the intro; its label sits on a backing sprite whose height two lines change.
    static void Intro()
    {
        cIntro intro = Add<cIntro>("cIntro");
        UI2DSprite back = Add<UI2DSprite>("IntroBack", intro.transform);
        intro._label = Add<UILabel>("LabelIntro", back.transform);
    }

    // Scene 1: the loading screen and its tip label.
    static void Loading()
    {
        cLoding loading = Add<cLoding>("cLoding");
        loading._label = Add<UILabel>("LabelTip", loading.transform);
    }

    // ------------------------------------------------------------------ helpers

    public static GameObject Child(string name, Transform parent)
    {
        GameObject go = new GameObject();
        go.name = name;
        if (parent != null) go.transform.parent = parent;
        else built.Add(go);
        return go;
    }

    public static GameObject Off(GameObject go)
    {
        go.SetActive(false);
        return go;
    }

    public static T Add<T>(string name, Transform parent = null) where T : Component
    {
        return Child(name, parent).AddComponent<T>();
    }

    // A prefab that Resources.Load(path) gives; its components are added by the caller.
    public static GameObject Prefab(string path)
    {
        GameObject go = Engine.NewPrefab(path);
        built.Add(go);
        Prefabs[go.name] = go;
        return go;
    }

    // Gives every null GameObject or engine/NGUI field of the game's components in the tree a
    // blank object of its type, as a child of the component's object.
    static void FillTree(GameObject go)
    {
        foreach (Component c in Engine.ComponentsOf(go).ToList()) Fill(c);
        for (int i = 0; i < go.transform.childCount; i++) FillTree(go.transform.GetChild(i).gameObject);
    }

    static bool Outside(Type t)
    {
        return (t.Namespace ?? "").StartsWith("UnityEngine") || t.Name.StartsWith("UI") || t.Name.StartsWith("Tween") || t.Name.StartsWith("Spring");
    }

    public static void Fill(Component c)
    {
        if (Outside(c.GetType())) return;
        for (Type t = c.GetType(); t != null && !Outside(t); t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                if (f.GetCustomAttribute<HideInInspector>() != null) continue;
                if (f.GetValue(c) is UnityEngine.Object existing && existing != null) continue;
                Type ft = f.FieldType;
                if (ft == typeof(GameObject)) f.SetValue(c, Child(f.Name, c.transform));
                else if (ft == typeof(Transform)) f.SetValue(c, Child(f.Name, c.transform).transform);
                else if (typeof(Component).IsAssignableFrom(ft) && Outside(ft) && !ft.IsAbstract) f.SetValue(c, Child(f.Name, c.transform).AddComponent(ft));
                else if (typeof(UnityEngine.Object).IsAssignableFrom(ft) && !typeof(Component).IsAssignableFrom(ft) && Outside(ft) && ft.GetConstructor(Type.EmptyTypes) != null) f.SetValue(c, Activator.CreateInstance(ft));
            }
        }
    }
}
