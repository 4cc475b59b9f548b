/*
 * Holds one row of the Machine table: the machine code, the start and end of the licensed period,
 * the activation flag and the count of trial runs.
 */
using System;

namespace WordSearcher
{
    public class Machine
    {
        private string id = null;
        private string code = null;
        private DateTime start;
        private DateTime end;
        private bool active = false;
        private int times;

        /// <summary>
        /// Takes raw values such as reader cells and converts each through its string form, so
        /// dates must parse in the current culture and active must read as True or False; a null
        /// argument throws.
        /// </summary>
        public Machine(Object id, Object code, Object start, Object end, Object active, Object times)
        {
            this.id = id.ToString();
            this.code = code.ToString();
            this.start = DateTime.Parse(start.ToString());
            this.end = DateTime.Parse(end.ToString());
            this.active = Convert.ToBoolean(active.ToString());
            this.times = Convert.ToInt32(times.ToString());
        }
        public int Times
        {
            get { return times; }
            set { times = value; }
        }

        public string Id
        {
            get { return id; }
            set { id = value; }
        }

        public bool Active
        {
            get { return active; }
            set { active = value; }
        }

        public DateTime End
        {
            get { return end; }
            set { end = value; }
        }

        public DateTime Start
        {
            get { return start; }
            set { start = value; }
        }

        public string Code
        {
            get { return code; }
            set { code = value; }
        }


    }
}
