/*
 * Holds small classes that each implement ISizeExactConstraint with one fixed SizeExact value: 1,
 * 3, 4, 5, 6, 7 or 16. Each has a parameterless constructor, so a generic type can take one as a
 * type argument and read the count from an instance.
 */
namespace System.Collections.Generic
{
    public static class SizeConstraint
    {
        public class Exactly1 : ISizeExactConstraint
        {
            public int SizeExact { get; } = 1;
        }

        public class Exactly3 : ISizeExactConstraint
        {
            public int SizeExact { get; } = 3;
        }

        public class Exactly4 : ISizeExactConstraint
        {
            public int SizeExact { get; } = 4;
        }

        public class Exactly5 : ISizeExactConstraint
        {
            public int SizeExact { get; } = 5;
        }

        public class Exactly6 : ISizeExactConstraint
        {
            public int SizeExact { get; } = 6;
        }

        public class Exactly7 : ISizeExactConstraint
        {
            public int SizeExact { get; } = 7;
        }

        public class Exactly16 : ISizeExactConstraint
        {
            public int SizeExact { get; } = 16;
        }
    }
}
