/*
 * Declares two empty types: a plain class and a ScriptableObject subclass.
 */
using System.Xml.Serialization;
using UnityEngine;

public class XMLSavedItemsClass {

}
public class XMLSavedItemsManager : ScriptableObject {

}
