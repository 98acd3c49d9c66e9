/*
 * Pairs a delegate with one to five argument values and returns the pair as an IDesktopCommand.
 * Each overload builds the CommandBindN whose arity matches, so callers never name the binding
 * class themselves.
 */
namespace dradevex
{
    //------------------------------------------------------------------
    public class DesktopCommand
    {    
        //------------------------------------------------------------------
        public static IDesktopCommand create<T1>(CommandBind1<T1>.Del del, T1 p1)
        {
            // T1 is inferred from the call's arguments, so a caller can write create(handler,
            // value) without spelling out the type argument.
            return new CommandBind1<T1>(del, p1);
        }

        //------------------------------------------------------------------
        public static IDesktopCommand create<T1, T2>(CommandBind2<T1, T2>.Del del, T1 p1, T2 p2)
        {
            return new CommandBind2<T1, T2>(del, p1, p2);
        }

        //------------------------------------------------------------------
        public static IDesktopCommand create<T1, T2, T3>(CommandBind3<T1, T2, T3>.Del del, T1 p1, T2 p2, T3 p3)
        {
            // Each overload passes its arguments to the constructor in the same order as the
            // delegate's parameters.
            return new CommandBind3<T1, T2, T3>(del, p1, p2, p3);
        }

        //------------------------------------------------------------------
        public static IDesktopCommand create<T1, T2, T3, T4>(CommandBind4<T1, T2, T3, T4>.Del del, T1 p1, T2 p2, T3 p3, T4 p4)
        {
            return new CommandBind4<T1, T2, T3, T4>(del, p1, p2, p3, p4);
        }

        //------------------------------------------------------------------
        public static IDesktopCommand create<T1, T2, T3, T4, T5>(CommandBind5<T1, T2, T3, T4, T5>.Del del, T1 p1, T2 p2, T3 p3, T4 p4, T5 p5)
        {
            // Five is the largest arity offered here, so this class has no overload for a delegate
            // that takes more arguments.
            return new CommandBind5<T1, T2, T3, T4, T5>(del, p1, p2, p3, p4, p5);
        }
    }    
    //------------------------------------------------------------------
}
