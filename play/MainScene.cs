/*
 * Registers one builder under two scene names and, when Engine opens either one, builds the whole
 * scene in code. It first creates objects for GameManager's public fields, then adds the scripts,
 * colliders and triggers the player, cameras and ten levels need, and ends with a sweep that wires
 * script fields. Objects are laid out by the shared counter spot, which Build resets and Make
 * advances. The sweep must come last: it fills GameManager, Animator and still-empty GameObject
 * fields only on objects that exist when it starts, so a script added after it would be left
 * unwired.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds MainScene, which has no scene file here, from the scripts' own lookups: each public field
/// is filled as Unity's scene file would fill it. Every object stands 5 units from the last, so no
/// two colliders overlap until something moves.
/// </summary>
public static class MainScene
{
    /// <summary>
    /// Count of objects made since Build began; Make places each one at x = 5 * spot before
    /// advancing it.
    /// </summary>
    static int spot;

    public static void Register()
    {
        // Engine.Open looks builders up by name, so this must run before the first Open.
        Engine.RegisterScene("MainScene", Build);
        // Loading's only part is to lead to MainScene.
        Engine.RegisterScene("Loading", Build);
    }

    /// <summary>
    /// A call made while spot is 2 puts the object at (10, 0, 0) and leaves spot at 3. The parent
    /// is set after the position, and since Transform keeps world positions only, parenting never
    /// moves the object.
    /// </summary>
    static GameObject Make(string name, Transform parent = null)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(5 * spot++, 0, 0);
        o.transform.parent = parent;
        return o;
    }

    static void Build()
    {
        // Static fields survive Engine.Open, so without this reset a second opening, for example
        // Loading after MainScene, would continue the row from where the last build stopped.
        spot = 0;
        var root = Make("GameManager");
        var gm = root.AddComponent<GameManager>();
        root.AddComponent<AudioSource>();
        root.AddComponent<CLProgress>();
        root.AddComponent<mainmenu>();
        root.AddComponent<watchvideo>();
        root.AddComponent<VideoCamera>();

        var parts = new[] { typeof(Text), typeof(Image), typeof(Button), typeof(Canvas) };
        // GetFields with no flags returns the public fields, static ones included, and the filter
        // keeps only the instance fields. A GameObject field gets a fresh object, a GameObject[]
        // field gets ten, a UI type gets an object carrying that component, and an AudioClip gets
        // a named clip that is not placed in the scene. Fields of any other type keep their
        // default.
        foreach (var f in typeof(GameManager).GetFields().Where(f => !f.IsStatic))
        {
            // The ten-object arrays give gm.levels its indices 0 to 9, which the level loop and
            // the checks on levels[4] and levels[9] below rely on.
            if (f.FieldType == typeof(GameObject)) f.SetValue(gm, Make(f.Name));
            else if (f.FieldType == typeof(GameObject[])) f.SetValue(gm, Enumerable.Range(0, 10).Select(i => Make(f.Name + "[" + i + "]")).ToArray());
            else if (parts.Contains(f.FieldType)) f.SetValue(gm, Make(f.Name).AddComponent(f.FieldType));
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(gm, new AudioClip { name = f.Name });
        }

        // Panels hold their contents. Info() switches InfoInstruction on, so it starts off.
        foreach (var part in new[] { gm.instructionOne, gm.InfoInstruction }) part.transform.parent = gm.info.transform;
        gm.InfoInstruction.SetActive(false);
        // Parenting ties these to the panel's visibility: while TutorialPanel is inactive, all six
        // report activeInHierarchy as false, though each keeps its own active flag.
        foreach (var part in new[] { gm.Tutorialtxt1, gm.Tutorialtxt2, gm.Tutorialtxt3, gm.Tutorialtxt4, gm.Tutorialtxt5, gm.tutorialBtn })
            part.transform.parent = gm.TutorialPanel.transform;
        gm.tutorialbtn2.transform.parent = gm.tutorial2.transform;

        // Character already exists from the field loop, and the Player tag is what a lookup by
        // that tag matches.
        var player = gm.Character;
        player.tag = "Player";
        // The ten successPos markers are children of the player. A parent's moves don't carry to
        // its children here, so they keep their own x = 5 * spot positions.
        player.AddComponent<Person>().successPos = Enumerable.Range(0, 10).Select(i => Make("successPos[" + i + "]", player.transform)).ToArray();
        player.AddComponent<Animator>();
        player.AddComponent<BoxCollider>();
        gm.MainCamera.AddComponent<VehicleCamera>();
        // The closing sweep fills only GameManager, Animator and GameObject fields, so a Transform
        // field such as Player has to be set here.
        gm.MainCamera.AddComponent<SuccessCamera>().Player = player.transform;
        gm.JoyStick.AddComponent<EasyJoystick>();
        gm.f_image.gameObject.AddComponent<CanvasGroup>();
        gm.NewCam.AddComponent<StartVideoCam>();
        gm.CutCamera3.AddComponent<cutCam3>();
        gm.cameraAction.AddComponent<Tutorialcam>();
        gm.refresh.AddComponent<RefreshPosition>();
        // Three kids are created under L3_kids, each with path movement switched off.
        for (int i = 0; i < 3; i++) Make("kid" + i, gm.L3_kids.transform).AddComponent<SWS.splineMove>().enabled = false;

        // All ten levels get the same layout. It is built while the level is inactive, and Physics
        // skips inactive objects, so none of a level's triggers fire until that level is switched
        // on.
        foreach (var level in gm.levels)
        {
            level.SetActive(false);
            var t = level.transform;
            // Children are appended in creation order, so child0 is index 0 and child1 and child2
            // become GetChild(1) and GetChild(2) further down. Adding a child before them would
            // shift those indices.
            var pose = Make("child0", t);
            // What the scripts switch on starts off; poses still give their positions.
            Make("child0.0", pose.transform).SetActive(false);
            Make("child0.1", pose.transform).SetActive(false);
            for (int i = 1; i <= 5; i++)
            {
                var child = Make("child" + i, t);
                // Only child1 and child2 get scripts and colliders; child3 to child5 stay bare
                // objects.
                if (i > 2) continue;
                // SetActive(i == 2) gives false for child1 and true for child2.
                child.SetActive(i == 2);
                child.AddComponent<otherKids>();
                child.AddComponent<Animator>();
                child.AddComponent<BoxCollider>();
            }
            // Eight triggers are made, each named and tagged with the same word and given a 1x1x1
            // box. The dictionary lets Enemy and finishLine be found again below.
            var triggers = new[] { "bath", "park", "CheckPoint", "remove", "race", "book", "Enemy", "finishLine" }.ToDictionary(tag => tag, tag =>
            {
                var trigger = Make(tag, t);
                trigger.tag = tag;
                trigger.AddComponent<BoxCollider>();
                return trigger;
            });
            // One object is made per script and named after its type. Only door also gets an
            // Animator, which the closing sweep then hands to any Animator field of door.
            foreach (var script in new[] { typeof(sit), typeof(stay), typeof(study), typeof(door) })
            {
                var trigger = Make(script.Name, t);
                trigger.AddComponent(script);
                trigger.AddComponent<BoxCollider>();
                if (script == typeof(door)) trigger.AddComponent<Animator>();
            }
            var enemy = triggers["Enemy"];
            enemy.AddComponent<Animation>();
            enemy.AddComponent<MapMarker>();
            // The classmates run forward along z: the finish line lies 30 units ahead, wide enough
            // for both.
            var finish = triggers["finishLine"];
            // child1 and child2 come from consecutive Make calls, so they stand 5 units apart on
            // x. With child1 at (x, 0, 0), the line sits at (x + 2.5, 0, 30).
            finish.transform.position = (t.GetChild(1).position + t.GetChild(2).position) / 2 + new Vector3(0, 0, 30);
            // The box is 10 wide along x. A 1x1x1 box overlaps it when |dx| < 5.5, so both
            // classmates, each 2.5 from the middle, are inside, but only while within 1 unit of z
            // = 30 (half of 1 + 1).
            finish.GetComponent<BoxCollider>().size = new Vector3(10, 1, 1);
            // FriendDino decides the win of levels 5 and 10.
            if (level == gm.levels[4] || level == gm.levels[9])
            {
                var dino = Make("FriendDino", t);
                dino.AddComponent<FriendDino>();
                dino.AddComponent<Animation>();
                // The dino stands 100 units further along z than the same level's Enemy.
                dino.transform.position = enemy.transform.position + new Vector3(0, 0, 100);
            }
        }
        // The bus starts disabled and is parented under the second level, so it also stays hidden
        // until that level is active.
        gm.L2_Bus.AddComponent<Bus2>().enabled = false;
        gm.L2_Bus.transform.parent = gm.levels[1].transform;

        var friend = Make("OtherPerson");
        friend.AddComponent<OtherPerson>();
        friend.AddComponent<Animator>();
        // This overrides the x = 5 * spot position Make gave, putting OtherPerson on the player's
        // x and 5 units ahead along z.
        friend.transform.position = player.transform.position + new Vector3(0, 0, 5);
        var ground = Make("Terrain");
        var terrain = ground.AddComponent<Terrain>();
        // A 4x4 alphamap with 4 layers, all of its weight in layer 0; until something repaints it,
        // show prints its weights as 0=16 1=0 2=0 3=0.
        terrain.terrainData = new TerrainData(4, 4, 4);
        ground.AddComponent<TerrainTextureChanger>().terrain = terrain;
        Make("car").AddComponent<CarCube>();

        // ToList takes a snapshot because Make below adds to Engine.objects. The placeholders it
        // adds are therefore not swept themselves.
        foreach (var o in Engine.objects.ToList())
            foreach (var script in o.GetComponents<MonoBehaviour>())
                foreach (var f in script.GetType().GetFields().Where(f => !f.IsStatic))
                {
                    // Every GameManager field receives the one gm. An Animator field receives the
                    // Animator on the script's own object, or null when that object has none.
                    if (f.FieldType == typeof(GameManager)) f.SetValue(script, gm);
                    else if (f.FieldType == typeof(Animator)) f.SetValue(script, o.GetComponent<Animator>());
                    else if (f.FieldType == typeof(GameObject) && f.GetValue(script) == null)
                    {
                        // Panels and placeholders start hidden, as the scripts show them.
                        var part = Make(f.Name, o.transform);
                        // The placeholder hangs under the script's own object and is named after
                        // the field.
                        part.SetActive(false);
                        f.SetValue(script, part);
                    }
                }
    }
}
