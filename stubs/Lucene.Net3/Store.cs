// Stands in for the Lucene.Net 3.x API (Lucene.Net.Store: Directory, FSDirectory, SimpleFSDirectory, RAMDirectory,
// LockFactory, SimpleFSLockFactory) and hands the work on to the Lucene.Net 4.8 directories and lock factories.
extern alias L48;
using System.IO;
using L48Directory = L48::Lucene.Net.Store.Directory;
using L48FSDirectory = L48::Lucene.Net.Store.FSDirectory;
using L48LockFactory = L48::Lucene.Net.Store.LockFactory;

namespace Lucene.Net.Store
{
    /// <summary>Where an index lives</summary>
    public abstract class Directory
    {
        internal readonly L48Directory inner;

        internal Directory(L48Directory inner)
        {
            this.inner = inner;
        }
    }

    /// <summary>An index in a folder of the file system</summary>
    public class FSDirectory : Directory
    {
        internal FSDirectory(L48FSDirectory inner) : base(inner)
        {
        }

        /// <summary>The best directory implementation for this platform, native file locks</summary>
        public static FSDirectory Open(DirectoryInfo path)
        {
            return new FSDirectory(L48FSDirectory.Open(path));
        }

        public static FSDirectory Open(DirectoryInfo path, LockFactory lockFactory)
        {
            return new FSDirectory(L48FSDirectory.Open(path, lockFactory.inner));
        }
    }

    /// <summary>An index in a folder, read and written with plain file streams</summary>
    public class SimpleFSDirectory : FSDirectory
    {
        public SimpleFSDirectory(DirectoryInfo path) : base(new L48::Lucene.Net.Store.SimpleFSDirectory(path))
        {
        }
    }

    /// <summary>An index in memory</summary>
    public class RAMDirectory : Directory
    {
        public RAMDirectory() : base(new L48::Lucene.Net.Store.RAMDirectory())
        {
        }
    }

    /// <summary>Makes the write lock of a directory</summary>
    public abstract class LockFactory
    {
        internal readonly L48LockFactory inner;

        internal LockFactory(L48LockFactory inner)
        {
            this.inner = inner;
        }
    }

    /// <summary>Locks by a lock file in the given folder</summary>
    public class SimpleFSLockFactory : LockFactory
    {
        public SimpleFSLockFactory(DirectoryInfo lockDir) : base(new L48::Lucene.Net.Store.SimpleFSLockFactory(lockDir))
        {
        }
    }
}
