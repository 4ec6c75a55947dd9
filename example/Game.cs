// The start: does Unity's host part for this game. It builds the scene that the scripts look up,
// then reads commands, one a line: "touch X Y" touches screen point (X, Y) for one frame, and
// "wait N" runs N frames at 60 a second. After each it prints the screen.
using UnityEngine;

public static class Game
{
    public static void Main()
    {
        Build();
        Engine.Frame();
        Print();
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 3 && words[0] == "touch" && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
                Engine.Touch(x, y);
            else if (words.Length == 2 && words[0] == "wait" && int.TryParse(words[1], out int frames) && frames >= 0)
                for (int i = 0; i < frames; i++)
                    Engine.Frame();
            else
            {
                System.Console.WriteLine("Can't read \"" + line + "\": type touch X Y, or wait N");
                continue;
            }
            Print();
        }
    }

    /// <summary>The scene: the camera with GameManager and the music, the level manager with its
    /// four circle prefabs, and "circle01". Art and sound are blank placeholders.</summary>
    public static void Build()
    {
        Engine.NewScene();
        var camera = new GameObject("Main Camera");
        var music = new AudioClip { name = "backgroundmusic" };
        camera.AddComponent<AudioSource>().clip = music;
        camera.AddComponent<GameManager>().backgroundmusic = music;
        var manager = new GameObject("gamemanager").AddComponent<maingamemanager>();
        new GameObject("circle01");
        manager.m_circle1 = Circle("circle1");
        manager.m_circle2 = Circle("circle2");
        manager.m_circle3 = Circle("circle3");
        manager.m_circle4 = Circle("circle4");
    }

    static Transform Circle(string name)
    {
        var circle = new GameObject(name);
        circle.AddComponent<randommove>().m_ripple = new AudioClip { name = "ripple" };
        circle.AddComponent<SpriteRenderer>();
        circle.AddComponent<AudioSource>();
        circle.AddComponent<CircleCollider2D>().radius = 0.5f;
        circle.transform.localScale = new Vector3(50, 50, 1);
        Engine.MakePrefab(circle);
        return circle.transform;
    }

    /// <summary>What the last frame drew, then each circle's place on screen and its radius.</summary>
    static void Print()
    {
        System.Console.WriteLine("--- screen");
        foreach (Drawn drawn in GUI.drawn)
            System.Console.WriteLine(drawn);
        foreach (CircleCollider2D circle in Object.FindObjectsOfType<CircleCollider2D>())
        {
            Vector3 position = circle.transform.position;
            System.Console.WriteLine("circle at (" + (Screen.width / 2 + position.x).ToString("0") + ", " + (Screen.height / 2 - position.y).ToString("0") + ") radius " + (circle.radius * circle.transform.localScale.x).ToString("0"));
        }
    }
}
