/*
 * Holds only a nested parameterless void delegate type, StateNotifierDelegate; the class has no
 * state or behaviour.
 */
namespace FileServerFrontEnd
{
    public class SharedEvents
    {
        public delegate void StateNotifierDelegate();
    }
}
