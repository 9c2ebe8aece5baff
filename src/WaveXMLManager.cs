/*
 * Empty ScriptableObject type that declares no fields or methods here.
 */
using UnityEngine;

public class WaveXMLManager : ScriptableObject 
{

}
