using System.Collections.Generic;

namespace GARTATRO.CF
{
    public class IpEnumerable : IEnumerable<string>
    {
        private readonly uint _start;
        private readonly uint _end;

        public IpEnumerable(uint start, uint end)
        {
            _start = start;
            _end = end;
        }

        public IEnumerator<string> GetEnumerator()
        {
            return new ItemEnumerator(_start, _end);
        }

        System.Collections.IEnumerator
        System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private sealed class ItemEnumerator : IEnumerator<string>
        {
            private readonly uint _start;
            private readonly uint _end;
            private uint _current;

            public ItemEnumerator(uint start, uint end)
            {
                _start = start;
                _end = end;
                Reset();
            }

            public void Dispose() {/* NOOP */}

            public bool MoveNext()
            {
                // Skip xxx.xxx.xxx.255 and xxx.xxx.xxx.0
                while (true)
                {
                    _current ++;

                    var alt = _current & 255;

                    if (alt != 0 && alt != 255)
                    {
                        break;
                    }
                }

                return (_current <= _end);
            }

            public void Reset()
            {
                _current = _start - 1;
            }

            public string Current
            {
                get
                {
                    return ((_current & 0xFF000000) >> 24) + "." +
                           ((_current & 0x00FF0000) >> 16) + "." +
                           ((_current & 0x0000FF00) >> 8) + "." +
                           ((_current & 0x000000FF));
                }
            }

            object System.Collections.IEnumerator.Current
            {
                get { return Current; }
            }
        }
    }
}
