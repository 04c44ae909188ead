// The engine's part of loading a scene, which Unity's scene files would do: builds each build
// index's objects as blank objects named after the field they fill, in the states a player finds.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>The loaded scene's Main_Menu or manager; null in the level's end scene.</summary>
    public static MonoBehaviour Controller;

    static readonly Dictionary<string, int> sizes = new Dictionary<string, int>
    {
        ["playButns"] = 3, ["newTyres"] = 3, ["oldTyres"] = 3,
        ["Simple_Taxi_Parts"] = 2, ["Textured_Taxi_Parts"] = 2, ["Porshe_Taxi_Parts"] = 2,
        ["simpleTextures"] = 4, ["TexturedTextures"] = 4, ["PorsheTextures"] = 4,
        ["new_simples_Tyres"] = 4, ["old_simples_Tyres"] = 4, ["new_Porshe_Tyres"] = 4, ["old_Porshe_Tyres"] = 4,
        ["modified_Textures"] = 4, ["porshes_Textures"] = 3,
        ["taxi_Points"] = 15, ["Levels"] = 15, ["Taxi"] = 2, ["TaxiParts"] = 2, ["porsheParts"] = 2,
    };

    /// <summary>Hidden when the scene opens, as are all the new tyres.</summary>
    static readonly HashSet<string> hidden = new HashSet<string>
    {
        "MainScreen", "Taxi_Selection", "purchasingPannell", "NoMoney", "Shop", "tyre_Shop", "QuitGameScr", "Levels_Selection",
        "playButns[1]", "playButns[2]", "Textured_Taxi", "Porshe", "handPointer", "PauseScr",
    };

    /// <summary>The loaded scene's objects go; builds index 0 (the menu), 2 (a level) or any other (empty).</summary>
    public static void Build(int index)
    {
        Engine.Objects.Clear();
        Controller = null;
        if (index == 0)
        {
            var menu = Fill<Main_Menu>("tap");
            foreach (var taxi in new[] { menu.Simple_Taxi, menu.Textured_Taxi, menu.Porshe })
                taxi.AddComponent<taxiRotMainmenu>().angle = new Vector3(0, 1, 0);
            var camera = menu.Camera.AddComponent<MMCarCam>();
            camera.target = menu.Simple_Taxi.transform;
            camera.distance = 531;
        }
        else if (index == 2)
        {
            var level = Fill<manager>("tap", "music");
            for (int i = 0; i < level.taxi_Points.Length; i++)
            {
                level.taxi_Points[i].position = new Vector3(100 * (i + 1), 0, 0);
                level.taxi_Points[i].rotation = Quaternion.Euler(0, 20 * (i + 1), 0);
            }
            // Level prefabs are assets: in the scene only once instantiated.
            foreach (var prefab in level.Levels) Engine.Objects.Remove(prefab);
            foreach (var taxi in level.Taxi)
            {
                taxi.AddComponent<Rigidbody>();
                taxi.AddComponent<RCCCarControllerV2>();
            }
            level.petrolBar.maxValue = 10;
            level.petrolBar.value = 10;
        }
    }

    /// <summary>The controller's object with its AudioSources, and an object for each field.</summary>
    static T Fill<T>(params string[] sounds) where T : MonoBehaviour, new()
    {
        var holder = new GameObject(typeof(T).Name);
        foreach (var sound in sounds) holder.AddComponent<AudioSource>().name = sound;
        var controller = holder.AddComponent<T>();
        foreach (var field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            var type = field.FieldType;
            if (type == typeof(AudioSource[])) continue;
            if (!type.IsArray)
            {
                field.SetValue(controller, Make(type, field.Name));
                continue;
            }
            var items = Array.CreateInstance(type.GetElementType(), sizes[field.Name]);
            for (int i = 0; i < items.Length; i++) items.SetValue(Make(type.GetElementType(), $"{field.Name}[{i}]"), i);
            field.SetValue(controller, items);
        }
        Controller = controller;
        return controller;
    }

    static object Make(Type type, string name)
    {
        if (type == typeof(Texture)) return new Texture { name = name };
        var made = new GameObject(name);
        made.SetActive(!hidden.Contains(name) && !name.StartsWith("new"));
        if (name.Contains("Parts")) made.AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
        if (type == typeof(Transform)) return made.transform;
        if (type == typeof(Text)) return made.AddComponent<Text>();
        if (type == typeof(Slider)) return made.AddComponent<Slider>();
        return made;
    }
}
