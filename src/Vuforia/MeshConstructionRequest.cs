/*
 * Request ticket whose id comes from a shared static counter: 0, 1, 2 and so on.
 */
using System;

namespace Vuforia
{
    internal class MeshConstructionRequest
    {
        private static int ID;

        internal int uniqueId = -1;
        internal Action constructionCallback;

        internal MeshConstructionRequest()
        {
            uniqueId = ID;
            ID += 1;
        }
    }
}
