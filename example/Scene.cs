// The start: plays the Unity editor's and engine's part for one player on a floor beside a wall.
using System.Reflection;
using UnityEngine;

public class Scene
{
    public GameObject player = new();
    public Rigidbody body;
    public Animator animator;

    public Scene()
    {
        // Two boxes on layer 8: a floor from x -20 to 20 with its top at y 0, and a wall from x 5
        // to 6 rising to y 3. The ground mask 1 << 8 selects only layer 8.
        Physics.boxes = [(new Vector3(-20, -1, -1), new Vector3(20, 0, 1), 8), (new Vector3(5, 0, -1), new Vector3(6, 3, 1), 8)];
        body = player.AddComponent<Rigidbody>();
        animator = player.AddComponent<Animator>();
        // Serialize fills private instance fields by reflection; a misspelled field name makes
        // GetField return null, and SetValue then throws.
        Serialize(player.AddComponent<Player>(), ("maxSpeed", 5f), ("speedLerpK", 10f), ("jumpSpeed", 6f), ("ground", 1 << 8));
        Serialize(player.AddComponent<PlayerAnimationController>(), ("lerpK", 10f), ("ground", 1 << 8));
        // Frame copies held into heldBefore, so held must be set before the first frame for
        // GetKeyDown to work.
        Input.held = [];
        // SendMessage reaches the components in the order they were added, after all fields are
        // set.
        player.SendMessage("Awake");
    }

    private static void Serialize(Component component, params (string name, object value)[] fields)
    {
        foreach (var (name, value) in fields)
            component.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, value);
    }

    public void Frame(string keys)
    {
        Input.heldBefore = Input.held;
        // keys is a space-separated list of KeyCode names, such as "A D"; an unknown name makes
        // Enum.Parse throw.
        Input.held = [.. keys.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(Enum.Parse<KeyCode>)];
        Time.deltaTime = 0.02f;
        player.SendMessage("Update");
        // Position moves only by velocity times deltaTime and no gravity is added here, so a
        // velocity of 5 moves 0.1 per frame.
        body.transform.position += body.velocity * Time.deltaTime;
    }

    /// <summary>
    /// The lookup uses the same hash as SetFloat and SetBool; a parameter that has not been set yet
    /// throws KeyNotFoundException.
    /// </summary>
    public object this[string parameter] => animator.parameters[Animator.StringToHash(parameter)];

    public static void Main(string[] args)
    {
        var scene = new Scene();
        // Each argument is one frame's keys, so the arguments "D" and "D Space" run two frames.
        foreach (var keys in args)
        {
            scene.Frame(keys);
            Console.WriteLine($"position {scene.body.transform.position} velocity {scene.body.velocity} rotation {scene.body.transform.rotation} animator velocity {scene["velocity"]} inAir {scene["inAir"]}");
        }
    }
}
