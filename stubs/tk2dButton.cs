// Stand-in for the 2D toolkit's button, which cannot be had here. The scripts only switch it on
// and off; a click reaches its handler as GameObject.SendMessage does.
using UnityEngine;

public class tk2dButton : MonoBehaviour { }
