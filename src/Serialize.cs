/*
 * Wraps XmlSerializer around one file path given to the constructor. Read uses its argument only
 * to infer T and returns a newly deserialized object. Write creates the folder if needed and
 * overwrites the file.
 */
using System.IO;
using System.Xml.Serialization;

namespace PasswordButtons
{
    internal class Serialize
    {
        private string fileName;

        public T Read<T>(T obj)
        {
            XmlSerializer serializer=new XmlSerializer(typeof(T));
            using(StreamReader st=new StreamReader(fileName)) {
                return (T)serializer.Deserialize(st);
            }
        }
        public void Write(object obj)
        {
            // Creates the parent folder, so a first save into a folder that does not exist yet
            // succeeds.
            Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            XmlSerializer serializer=new XmlSerializer(obj.GetType());
            using(StreamWriter sw=new StreamWriter(fileName)) {
                serializer.Serialize(sw,obj);
            }
        }

        public Serialize(string fileName)
        {
            this.fileName=fileName;
        }
    }
}
