/*
 * Declares an empty ScriptableObject subclass with no members of its own.
 */
using UnityEngine;

public class CustomVariablesXMLManager : ScriptableObject
{
}
