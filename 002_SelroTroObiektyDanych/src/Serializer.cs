using System.IO;
using System.Xml.Serialization;

namespace SelroTro.ObiektyDanych
{
    /// <summary>
    /// Zapisuje obiekt do pliku XML i odczytuje go z powrotem (XmlSerializer).
    /// </summary>
    public static class Serializer<T>
    {
        public static void Save(T obiekt, string sciezkaPliku)
        {
            using (StreamWriter sw = new StreamWriter(sciezkaPliku))
                new XmlSerializer(typeof(T)).Serialize(sw, obiekt);
        }

        public static T Load(string sciezkaPliku)
        {
            using (StreamReader sr = new StreamReader(sciezkaPliku))
                return (T)new XmlSerializer(typeof(T)).Deserialize(sr);
        }
    }
}
