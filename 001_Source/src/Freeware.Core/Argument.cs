/*
 * Describes one command-line option: its long and short names, help text, requirement level, and a
 * current value that starts as the supplied default. The parsers read Changed to spot repeats and
 * unset mandatory options. They treat an option whose value is a bool as a flag that takes no
 * value.
 */
using Freeware.Core.Constants;

namespace Freeware.Core
{
    public class Argument
    {
        private string shortVersion, longVersion, description;
        private object privValue;
        private RequireStates required;
        /// <summary>
        /// Set only by the Value setter and never cleared in this class, so once true it stays true
        /// for the life of the instance.
        /// </summary>
        private bool changed = false;

        public string ShortVersion
        {
            get
            {
                return this.shortVersion;
            }
        }

        public string LongVersion
        {
            get
            {
                return this.longVersion;
            }
        }

        public string Description
        {
            get
            {
                return this.description;
            }
        }

        public object Value
        {
            get
            {
                return privValue;
            }
            set
            {
                // Both sides are typed object, so != compares references. A string built at run
                // time, or a freshly boxed value, counts as a change even when its content equals
                // the old value.
                if (value != this.privValue)
                {
                    this.changed = true;
                }
                this.privValue = value;
            }
        }

        public RequireStates Required
        {
            get
            {
                return required;
            }
        }

        public bool Changed
        {
            get
            {
                return this.changed;
            }
        }

        /// <summary>
        /// The long name comes before the short one, and storing DefaultValue does not mark the
        /// option changed.
        /// </summary>
        public Argument(string LongVersion, string ShortVersion, string Description, RequireStates Required, object DefaultValue)
        {
            this.shortVersion = ShortVersion;
            this.longVersion = LongVersion;
            this.description = Description;
            this.required = Required;
            this.privValue = DefaultValue;
        }
    }
}
