/*
 * Java list type backed by a .NET LinkedList, with inherited behavior only.
 */
using System.Collections.Generic;
using java.lang;

namespace java.util
{
    public class LinkedList<ElemType> : JavaList<ElemType, System.Collections.Generic.LinkedList<ElemType>>
        where ElemType : class
    {
    }
}
