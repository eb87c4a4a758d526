using GTA;
using GTA.Native;
using GTA.UI;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System;
using TelvaNix.Common.CObject;
using TelvaNix.Common.CPed;
using TelvaNix.Common.CVehicle;
using TelvaNix.Common.CDEBUG;
using System.Globalization;
namespace TelvaNix.Common.XmlClasses
{
    public static class XMLSerializer
    {
        #region Public Methods

        /// <summary>
        /// Deserializes an XML file into a List of custom classes.
        /// </summary>
        /// <typeparam name="T">Type of the custom class to deserialize to.</typeparam>
        /// <param name="fileName">File to deserialize.</param>
        /// <returns></returns>
        public static T DeserializeXML<T>(string fileName) where T : class
        {
            // The type passed here must be the root type of the file; the list overload passes
            // List<T>, so the file's root must then be a list of T.
            XmlSerializer xmlser = new XmlSerializer(typeof(T));
            T result;
            // The reader is closed even when Deserialize throws on a malformed file.
            using (StreamReader reader = new StreamReader(fileName))
            {
                // The "as" cast yields null rather than throwing if the result is not a T.
                result = xmlser.Deserialize(reader) as T;
            }

            return result;
        }

        /// <summary>
        /// Deserializes an XML file into a List of custom classes, lambda.
        /// Good overload for deserializing a file into one item.
        /// </summary>
        /// <typeparam name="T">Type of the custom class to deserialize to.</typeparam>
        /// <param name="fileName">File to deserialize.</param>
        /// <param name="predicate">Basic Predicate<cc [class name]>()</cc> to use for deserialization.</param>
        /// <returns></returns>
        public static IEnumerable<T> DeserializeXML<T>(string fileName, Predicate<T> predicate) where T : class
        {
            // The whole file is loaded into memory before filtering.
            List<T> list = DeserializeXML<List<T>>(fileName);
            // Filtering is deferred: the predicate runs each time the result is enumerated, not
            // here.
            return list.Where(t => predicate(t));
        }

        /// <summary>
        /// Saves an XML file from a class.
        /// </summary>
        /// <typeparam name="T">Base class of which to serialize from.</typeparam>
        /// <param name="obj">Object of the class to serialize.</param>
        /// <param name="fileName">File name to serialize object to.</param>
        public static void SaveToXML<T>(T obj, string fileName) where T : class
        {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            // StreamWriter overwrites an existing file, so a save replaces the old contents rather
            // than appending.
            // The writer is closed even when Serialize throws.
            using (StreamWriter writer = new StreamWriter(fileName))
            {
                ser.Serialize(writer, obj);
            }
        }

        #endregion
    }
    public class XmlMapConverter
    {
        public enum EntType
        {
            Ped = 1,
            Vehicle = 2,
            Prop = 3,
        }
        /// <summary>
        /// Construct xml map 
        /// </summary>
        /// <param name="filePath"></param>
        public XmlMapConverter(string filePath)
        {
         
            // FilePath must be set before CreateScene, which reads it, so this order matters.
            FilePath = filePath;
            // Entities are spawned during construction, so building the converter already
            // populates the three lists.
            CreateScene();
        }
        public string FilePath = "";
        public bool SceneCreated = false;
        public List<Prop> Scenery = new List<Prop>();
        public List<Ped> NPCs = new List<Ped>();
        public List<Vehicle> Vehs = new List<Vehicle>();
        public IFormatProvider GetFormat(Type formatType)
        {
            if (formatType == typeof(IFormatProvider))
                return (IFormatProvider)(object)this;
            else
                return null;
        }
        /// <summary>
        /// Converting string to uint
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public uint? stringtoUint64(string s)
        {
            // If parsing fails, this returns 0 rather than null, so callers cannot tell a failed
            // parse from a real zero.
            if (uint.TryParse(s, NumberStyles.Number, GetFormat(typeof(uint)), out uint result))
                return result;
            else
                return 0U;
        }
        /// <summary>
        /// Converting string to Hex string
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ToHexString(string str)
        {
            var sb = new System.Text.StringBuilder();

            // UTF-16 gives two bytes per character, so "A" becomes "4100", four hex digits per
            // char.
            var bytes = System.Text.Encoding.Unicode.GetBytes(str);
            foreach (var t in bytes)
            {
                sb.Append(t.ToString("X2"));
            }

            return sb.ToString();
        }
        /// <summary>
        /// This converts the hex string to text
        /// </summary>
        /// <param name="hexString"></param>
        /// <returns></returns>
        public static string FromHexString(string hexString)
        {
   
            // An odd-length input drops its last digit, because the length is halved with integer
            // division.
            var bytes = new byte[hexString.Length / 2];
            for (var i = 0; i < bytes.Length; i++)
            {
                bytes[i] = Convert.ToByte(hexString.Substring(i * 2, 2), 16);
            }
            return System.Text.Encoding.Unicode.GetString(bytes);
        }
        /// <summary>
        /// This is the one i use to convert to hex string.
        /// </summary>
        /// <param name="hexstring"></param>
        /// <returns></returns>
        public string StringToHex(string hexstring)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char t in hexstring)
            {
                // Each char is written as its code point in lowercase hex, with at least two
                // digits, so 'A' gives "41" and the result is not split into bytes.
                sb.Append(Convert.ToUInt64(t).ToString("x2"));
            }

            return sb.ToString();
        }
        /// <summary>
        /// This creates a scene at a certain file location.
        /// </summary>
        public void CreateScene()
        {
            if (File.Exists(FilePath))
            {
                SceneCreated = false;
                XmlDataDocument xmldoc = new XmlDataDocument();
                XmlNodeList xmlnode;
                int i = 0;
                string entType = null;
                string hashValue = null;
                string posX = null;
                string posY = null;
                string posZ = null;
                string rotX = null;
                string rotY = null;
                string rotZ = null;
                string heading = null;

                using (FileStream fs = new FileStream(FilePath, FileMode.Open, FileAccess.Read))
                {
                    xmldoc.Load(fs);
                }
                // Every Placement element in the file is processed, whatever its depth.
                xmlnode = xmldoc.GetElementsByTagName("Placement");
                for (i = 0; i <= xmlnode.Count - 1; i++)
                {
                    // Children are read by position, not name: child 0 is the model hash, child 1
                    // the entity type, child 21 the position and rotation group.
                    hashValue = xmlnode[i].ChildNodes.Item(0).InnerText.Trim();
                    entType = xmlnode[i].ChildNodes.Item(1).InnerText.Trim();
                    posX = xmlnode[i].ChildNodes.Item(21).ChildNodes.Item(0).InnerText.Trim();
                    posY = xmlnode[i].ChildNodes.Item(21).ChildNodes.Item(1).InnerText.Trim();
                    posZ = xmlnode[i].ChildNodes.Item(21).ChildNodes.Item(2).InnerText.Trim();
                    // Map files write numbers with a dot, so they are parsed with the invariant
                    // culture, whatever the machine's decimal separator.
                    float roundedPosZ = (float)Math.Round(decimal.Parse(posZ, CultureInfo.InvariantCulture),4);

                    rotX = xmlnode[i].ChildNodes.Item(21).ChildNodes.Item(3).InnerText.Trim();
                    float roundedRotX = (float)Math.Round(decimal.Parse(rotX, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture), 4);

                    rotY = xmlnode[i].ChildNodes.Item(21).ChildNodes.Item(4).InnerText.Trim();
                    float roundedRotY = (float)Math.Round(decimal.Parse(rotY, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture), 4);

                    rotZ = xmlnode[i].ChildNodes.Item(21).ChildNodes.Item(5).InnerText.Trim();
                    float roundedRotZ = (float)Math.Round(decimal.Parse(rotZ, System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture), 4);

                    // Drops the first two characters, which the hex parse below does not accept as
                    // a prefix, e.g. "0x1A2B" becomes "1A2B".
                    hashValue = hashValue.Substring(2);
                    uint mymodel = 0U;

                    // On a failed parse mymodel stays 0 and the spawn still runs with that model.
                    uint.TryParse(hashValue, System.Globalization.NumberStyles.HexNumber, CultureInfo.CurrentCulture, out mymodel);

                    switch (entType)
                    {
                        case "1":
                            // Peds are placed one unit lower than the stored Z, and rotZ serves as
                            // the heading.
                            CPed.Peds.CreatePedAngledForList(NPCs, GTA5DEBUG.RequestModel2((Hash)mymodel), new GTA.Math.Vector3(float.Parse(posX, CultureInfo.InvariantCulture), float.Parse(posY, CultureInfo.InvariantCulture), roundedPosZ - 1f), roundedRotZ);
                            break;
                        case "2":
                            // Vehicles take only rotZ as heading, so X and Y rotation from the
                            // file are ignored.
                            CVehicle.Vehicles.CreateVehAngledForList(Vehs, GTA5DEBUG.RequestModel2((Hash)mymodel), new GTA.Math.Vector3(float.Parse(posX, CultureInfo.InvariantCulture), float.Parse(posY, CultureInfo.InvariantCulture), roundedPosZ), roundedRotZ);
                            break;
                        case "3":
                            CObject.Objects.CreatePropForList(Scenery, GTA5DEBUG.RequestModel2((Hash)mymodel), new GTA.Math.Vector3(float.Parse(posX, CultureInfo.InvariantCulture), float.Parse(posY, CultureInfo.InvariantCulture), roundedPosZ), new GTA.Math.Vector3(roundedRotX, roundedRotY, roundedRotZ), false);
                            break;
                    }
                }
                // Set only after every placement is spawned; an exception partway leaves it false
                // with part of the scene in the lists.
                SceneCreated = true;
            }
            else
            {
                Notification.Show("You are missing this file.");
            }
        }
        /// <summary>
        /// This disposes the scene or clears the session of the entities.
        /// </summary>
        public void DisposeScene()
        {
            // Each helper empties its list, so calling this twice is harmless.
            Objects.DeletePropsList(Scenery);
            Peds.DeletePedsList(NPCs);
            Vehicles.DeleteVehsList(Vehs);
        }
    }
}
