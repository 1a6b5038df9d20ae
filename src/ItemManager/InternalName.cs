/*
 * Attribute holding one internal name string, set once in its constructor.
 */
using System;

namespace ItemManager
{
    public class InternalName : Attribute
    {
        public readonly string internalName;

        public InternalName(string internalName)
        {
            this.internalName = internalName;
        }
    }
}
