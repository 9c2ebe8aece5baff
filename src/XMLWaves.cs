/*
 * Holds a float array Wave, with the parameterless constructor that XmlSerializer needs.
 */
using System.Xml.Serialization;
public class XMLWaves{
    public float[] Wave;

    public XMLWaves(){
    }
}
