// The start of the app, doing Unity's part in place of Unity: it loads the Menu scene, creating the
// script that each scene holds, and presses the buttons named on its command line, in order, on the
// script of the scene loaded at that moment. Two steps drive the PRIDALIN SDK on that script:
//   register                                                       RegisterUserIfNeeded, then the UID
//   product <identifier> <undefined|locked|unlocked> [latitude longitude]   GetProduct with that UID
// When the buttons run out, the player closes, as its window would.
using System;
using System.Globalization;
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
