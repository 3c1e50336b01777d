using System;

namespace Microsoft.CodeAnalysis
{
#if MICROSOFT_CODEANALYSIS_EMBEDDEDATTRIBUTE_PUBLIC
    public
#else
    internal
#endif
    sealed class EmbeddedAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmbeddedAttribute"/> class.
        /// </summary>
        public EmbeddedAttribute()
        {
        }
    }
}
