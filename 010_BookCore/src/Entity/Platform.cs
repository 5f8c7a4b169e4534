/*
 * Platform strings. PRODUCT is the exact text that AnnotInfo.IsProduct compares against.
 */
using System;

namespace BookCore.Entity
{
    public class Platform
    {
        public const String PRODUCT = "product";
        public const String PC = "pc";
        public const String ANDROID = "android";
    }
}
