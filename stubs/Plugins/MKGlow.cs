// Stand-in for the MKGlow camera glow effect (a renderer that draws nothing); the game's scripts only import its namespace.
using UnityEngine;

namespace MKGlowSystem
{
    public class MKGlow : MonoBehaviour
    {
    }
}
