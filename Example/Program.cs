// The start of the app, doing Unity's part in place of Unity: it loads the Menu scene, creating the
// script that each scene holds, and presses the buttons named on its command line, in order, on the
// script of the scene loaded at that moment. Two steps drive the PRIDALIN SDK on that script:
//   register                                                       RegisterUserIfNeeded, then the UID
//   product <identifier> <undefined|locked|unlocked> [latitude longitude]   GetProduct with that UID
//   add <component type>                                            adds the component (e.g. a Vuforia one) to a
//                                                                  new GameObject in the loaded scene, then runs a frame
// At start, after loading Menu, it runs the [RuntimeInitializeOnLoadMethod] methods. A frame sends Start once, then
// Update, to the objects that `add` created. When the buttons run out, the player closes, as its window would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using PRIDALIN;
using UnityEngine;
using UnityEngine.SceneManagement;

MonoBehaviour script = null;
var quit = false;
SceneManager.sceneLoaded += (scene, mode) =>
{
    var gameObject = new GameObject();
    script = scene.name == "Menu" ? gameObject.AddComponent<MenuScript>() : gameObject.AddComponent<ARScene>();
};
Application.quitting += () => quit = true;

SceneManager.LoadScene("Menu");
Console.WriteLine("Scene: " + SceneManager.GetActiveScene().name);
var types = typeof(MenuScript).Assembly.GetTypes();
foreach (var method in types.SelectMany(type => type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
             .Where(method => method.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() != null))
{
    method.Invoke(null, null);
}
var added = new List<GameObject>();
var userService = new UserService();
for (var i = 0; i < args.Length && !quit; i++)
{
    if (args[i] == "register")
    {
        userService.RegisterUserIfNeeded(script);
        Console.WriteLine("UID: " + userService.UID());
    }
    else if (args[i] == "product")
    {
        var identifier = args[++i];
        var lockType = Enum.Parse<TTLockType>(args[++i]);
        var location = new LocationInfo();
        if (i + 2 < args.Length && float.TryParse(args[i + 1], CultureInfo.InvariantCulture, out var latitude))
        {
            location = new LocationInfo { latitude = latitude, longitude = float.Parse(args[i + 2], CultureInfo.InvariantCulture) };
            i += 2;
        }
        new ProductService().GetProduct(script, userService.UID(), location, identifier, lockType,
            () => Console.WriteLine("Completion ran"));
    }
    else if (args[i] == "add")
    {
        var componentType = types.Single(type => type.Name == args[i + 1] && typeof(Component).IsAssignableFrom(type));
        var gameObject = new GameObject(args[++i]);
        gameObject.AddComponent(componentType);
        added.Add(gameObject);
        gameObject.SendMessage("Start");
        added.ForEach(each => each.SendMessage("Update"));
        Console.WriteLine($"Added {args[i]} in {SceneManager.GetActiveScene().name}; ran a frame");
    }
    else
    {
        var button = script.GetType().GetMethod(args[i]);
        if (button == null)
        {
            Console.WriteLine("No button " + args[i] + " in " + SceneManager.GetActiveScene().name);
            continue;
        }
        button.Invoke(script, null);
        Console.WriteLine(quit ? "Pressed " + args[i] : "Scene: " + SceneManager.GetActiveScene().name);
    }
}
if (!quit)
{
    Console.WriteLine("No more buttons: the player closes.");
    Application.Quit();
}
Console.WriteLine("The app quit.");
