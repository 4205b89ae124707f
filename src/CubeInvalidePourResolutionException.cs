/*
 * Thrown when the 2x2 solver is given a cube that is not two by two by two.
 */
using System;

public class CubeInvalidePourResolutionException : ApplicationException
{
    public CubeInvalidePourResolutionException(string message)
        : base(message)
    {
    }
}
