/*
 * Nine values: N is 0, then the eight directions clockwise starting at U.
 */
using UnityEngine;

namespace ControlFreak2 {    
    public enum Dir
    {
        N = 0,
        U = 1,
        UR = 2,
        R = 3,
        DR = 4,
        D = 5,
        DL = 6,
        L = 7,
        UL = 8
    }
}
