/*
 * Carries reflection details about one field or property along with its serialization settings, as
 * a mutable value type whose auto-properties hold no logic of their own.
 */
using System;
using System.Reflection;

namespace MIVEFEN.LitJson
{
	internal struct PropertyMetadata
	{
		public MemberInfo Info {
            get;
            set;
        }

		public Type Type {
            get;
            set;
        }

		public JsonIgnoreWhen Ignore {
            get;
            set;
        }

		public string Alias {
            get;
            set;
        }

		public bool IsField {
            get;
            set;
        }

		public bool Include {
            get;
            set;
        }
	}
}
