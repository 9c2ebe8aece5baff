/*
 * Declares an empty class with no fields, methods or attributes.
 */
using System.Xml.Serialization;
public class XMLCustomVariables{
}
