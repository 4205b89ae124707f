/*
 * Thrown when the 2x2 solver ends with an unsolved cube or exceeds its move cap.
 */
using System;

public class CubeImpossibleAResoudreException : ApplicationException
{
    public CubeImpossibleAResoudreException(string message)
        : base(message)
    {
    }
}
