/*
 * Holds integer, boolean and string values as read-write properties, each backed by its own
 * private field, with no checks on values or between them.
 */
namespace PosTester
{
    public class PortsHa
    {
        private int _Line;
        private bool _State;
        private int _Number;
        private int _ComNumber;
        private int _MaxLineNumber;
        private int _MinLineNumber;
        private string _ComName;

        public string ComName { get => _ComName; set => _ComName = value; }
        public int MinLineNumber { get => _MinLineNumber; set => _MinLineNumber = value; }
        public int MaxLineNumber { get => _MaxLineNumber; set => _MaxLineNumber = value; }
        public int ComNumber { get => _ComNumber; set => _ComNumber = value; }
        public int Number { get => _Number; set => _Number = value; }
        public bool State { get => _State; set => _State = value; }
        public int Line { get => _Line; set => _Line = value; }

        /// <summary>
        /// Only Line is set explicitly, to zero; the other fields keep their defaults, so State
        /// starts false, the numbers zero and ComName null.
        /// </summary>
        public PortsHa()
        {
            Line = 0;
        }
    }
}
