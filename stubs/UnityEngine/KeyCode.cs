// Stand-in for UnityEngine.KeyCode: key and mouse button codes, with Unity's values.
namespace UnityEngine
{
    public enum KeyCode
    {
        Backspace = 8,
        Tab = 9,
        Escape = 27,
        A = 97,
        C = 99,
        D = 100,
        E = 101,
        I = 105,
        K = 107,
        L = 108,
        M = 109,
        P = 112,
        Q = 113,
        S = 115,
        W = 119,
        Z = 122,
        LeftControl = 306,
        LeftAlt = 308,
        LeftCommand = 310,
        Mouse0 = 323,
    }
}
