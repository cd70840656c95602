/*
 * Renders objects for log4net. A non-enumerable goes to the map's default renderer, and an empty
 * enumerable prints a fixed placeholder. Any other enumerable prints a header naming the first
 * item's runtime type, then a blank line, then each item indented on its own line.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using log4net.ObjectRenderer;

namespace LorviRix.Logging
{
    public class EnumerableRenderer : IObjectRenderer
    {
        public void RenderObject(log4net.ObjectRenderer.RendererMap rendererMap, object obj, TextWriter writer)
        {
            var enumerable = obj as IEnumerable;
            if (enumerable == null)
            {
                rendererMap.DefaultRenderer.RenderObject(rendererMap, obj, writer);
                return;
            }

            var enumerator = enumerable.GetEnumerator();
            if (!enumerator.MoveNext())
            {
                writer.Write("<Empty Collection>");
                return;
            }

            var typeName = enumerator.Current.GetType().FullName;
            writer.WriteLine("Collection of {0}", typeName);
            writer.WriteLine("");

            // This is a do-while because the MoveNext call above has already moved to the first
            // element, which must be printed before advancing again.
            do
            {
                writer.WriteLine("     {0}", enumerator.Current);
            }
            while (enumerator.MoveNext());
        }

    }
}
