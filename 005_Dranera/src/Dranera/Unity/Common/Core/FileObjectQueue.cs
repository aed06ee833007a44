using System.Collections;
using System.Collections.Generic;
using System.IO;
using Dranera.Unity.Common.Serialization;

namespace Dranera.Unity.Common.Core
{
    /// <summary>
    /// A queue kept in a JSON file. The file is read when the queue is made and written by Save,
    /// or by Enqueue and Dequeue when they are told to save.
    /// </summary>
    public sealed class FileObjectQueue<T> : IEnumerable<T>
    {
        private readonly string path;

        private readonly IDataSerializer serializer;

        private readonly List<T> items;

        public FileObjectQueue(string path)
            : this(path, new JSONSerializer())
        {
        }

        public FileObjectQueue(string path, IDataSerializer serializer)
        {
            this.path = path;
            this.serializer = serializer;
            this.items = File.Exists(path) ? serializer.Deserialize<List<T>>(File.ReadAllText(path)) : null;
            if (this.items == null)
            {
                this.items = new List<T>();
            }
        }

        public int Count
        {
            get { return this.items.Count; }
        }

        /// <summary>
        /// The item enqueued last, or the default of T when the queue is empty.
        /// </summary>
        public T Last
        {
            get { return this.items.Count > 0 ? this.items[this.items.Count - 1] : default(T); }
        }

        public void Enqueue(T item, bool save = false)
        {
            this.items.Add(item);
            if (save)
            {
                this.Save();
            }
        }

        public T Dequeue(bool save = false)
        {
            T item = this.items[0];
            this.items.RemoveAt(0);
            if (save)
            {
                this.Save();
            }

            return item;
        }

        /// <summary>
        /// Writes the queue to its file, making the file's folder first when it is gone.
        /// </summary>
        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(this.path));
            File.WriteAllText(this.path, this.serializer.Serialize(this.items));
        }

        public IEnumerator<T> GetEnumerator()
        {
            return this.items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}
