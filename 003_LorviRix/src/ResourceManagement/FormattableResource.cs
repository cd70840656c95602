/*
 * Pairs a resource id with string arguments and gives the pair a text form that can travel as a
 * single format argument. That form is the bare id when there are no arguments, otherwise a JSON
 * array of the id followed by the arguments, which Parse turns back into an equal object. The
 * generic subclass and the WithArgs extension build one from an enum member, using its ToString as
 * the id. Equality and hash codes compare the id and the arguments element by element.
 */
using System;
using System.Linq;
using Newtonsoft.Json;

namespace LorviRix.ResourceManagement
{
    [JsonObject]
    public class FormattableResource : IEquatable<FormattableResource>
    {
        protected static readonly JsonSerializerSettings SerializerSettings = new JsonSerializerSettings
        {
            Formatting = Formatting.None,
            TypeNameHandling = TypeNameHandling.None
        };

        public virtual bool Equals (FormattableResource other)
        {
            if (other == null)
                return false;
            if (ResourceId != other.ResourceId)
                return false;
            if (Args.Length != other.Args.Length)
                return false;

            // Lengths are checked first because Zip stops at the shorter sequence, and with equal
            // lengths every pair must be equal.
            return Args.Zip (other.Args, object.Equals).All (x => x);
        }

        public string ResourceId { get; private set; }
        public string[] Args { get; private set; }

        public FormattableResource (string resourceId, params object[] args)
        {
            ResourceId = resourceId;
            // Arguments are stored as strings, so 5 and "5" compare equal after construction, and
            // null becomes "".
            Args = args != null
                ? args.Select (o => o != null ? o.ToString () : "").ToArray ()
                : new string[0];
        }

        public override string ToString ()
        {
            if (Args.Length == 0)
                return ResourceId;

            // For example, id Foo with arguments 1 and null serializes to ["Foo","1",""].
            return JsonConvert.SerializeObject (new[] {ResourceId}.Concat (Args).ToArray (), SerializerSettings);
        }

        public static FormattableResource Parse (string value)
        {
            // value must not be null, because StartsWith is called on it. Any text starting with [
            // is read as the JSON array form: the first element is the id and the rest become
            // arguments.
            if (value.StartsWith ("["))
            {
                var parts = JsonConvert.DeserializeObject<string[]> (value, SerializerSettings);
                return new FormattableResource (parts[0], parts.Skip (1).Cast<object> ().ToArray ());
            }

            return new FormattableResource (value);
        }

        public override bool Equals (object obj)
        {
            return Equals (obj as FormattableResource);
        }

        public override int GetHashCode ()
        {
            // The hash is seeded with the id's hash and mixed by 397 per argument, so argument
            // order changes the hash, matching the order-sensitive Equals.
            return Args.Aggregate (ResourceId.GetHashCode (), (current, elem) => current*397 + (elem?.GetHashCode () ?? 0));
        }

        public static bool operator == (FormattableResource f1, FormattableResource f2)
        {
            // The static object.Equals returns true for two nulls or the same reference and
            // otherwise calls the virtual Equals, so null operands do not throw.
            return Equals (f1, f2);
        }

        public static bool operator != (FormattableResource f1, FormattableResource f2)
        {
            return !Equals (f1, f2);
        }

        public static FormattableResource<TEnum> Create<TEnum> (TEnum id, params object[] args) where TEnum : Enum
        {
            return new FormattableResource<TEnum> (id, args);
        }
    }

    [JsonObject]
    public class FormattableResource<TEnum> : FormattableResource where TEnum : Enum
    {
        /// <summary>
        /// The enum value's ToString becomes the id, so a member Foo gives the id "Foo".
        /// </summary>
        public FormattableResource (TEnum resourceId, params object[] args) : base (resourceId.ToString (), args)
        {
        }

        /// <summary>
        /// Lets an enum member stand where a FormattableResource&lt;TEnum&gt; is expected, with no
        /// arguments.
        /// </summary>
        public static implicit operator FormattableResource<TEnum> (TEnum value)
        {
            return new FormattableResource<TEnum> (value);
        }
    }

    public static class FormattableResourceExtensions
    {
        /// <summary>
        /// For example, Foo.WithArgs(3) gives id "Foo" and Args ["3"], whose ToString is
        /// ["Foo","3"].
        /// </summary>
        public static FormattableResource<TEnum> WithArgs<TEnum> (this TEnum id, params object[] args)
            where TEnum : Enum
        {
            return FormattableResource.Create (id, args);
        }
    }
}
