using System;
using java.lang;
using shared.valderen.track.tour.variableresolver;
using StringRenderTarget = shared.valderen.tour.StringRenderTarget;

namespace pelvabex.track.tour {
    /// <summary>
    /// Fills an HTML template: every "${name}" is replaced by what the resolver answers for name,
    /// or by nothing when it answers null. An unclosed "${" is kept as text.
    /// </summary>
    public class HtmlTemplateRenderer : ObjectJava {
        public string template;

        public HtmlTemplateRenderer(string template) {
            this.template = template;
        }

        public virtual string render(ITourVariableResolver resolver) {
            StringRenderTarget target = new StringRenderTarget();
            int pos = 0;
            while (true) {
                int start = template.IndexOf("${", pos, StringComparison.Ordinal);
                int end = start < 0 ? -1 : template.IndexOf('}', start + 2);
                if (end < 0) {
                    target.append(template.Substring(pos));
                    return target.ToString();
                }
                target.append(template.Substring(pos, start - pos));
                string value = resolver.getVariable(template.Substring(start + 2, end - start - 2));
                if (value != null) {
                    target.append(value);
                }
                pos = end + 1;
            }
        }
    }
}
