// Stand-in for the Unity engine's UI namespace, which Hud.cs names; the scripts use none of its types.
namespace UnityEngine.UI { }
