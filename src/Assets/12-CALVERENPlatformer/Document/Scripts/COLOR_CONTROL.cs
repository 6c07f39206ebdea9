using UnityEngine;

public partial class COLOR_CONTROL : MonoBehaviour { public Material PLAYER; public Material SETA; public Material SETB; public Material ENEMY; public Material INT; public Material CG; public Material HUD; public Material DEF; }
