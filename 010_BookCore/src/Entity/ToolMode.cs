/*
 * String names of the ink, eraser, normal and insert tool modes. Comparisons against them are
 * plain string matches.
 */
using System;

namespace BookCore.Entity
{
    public class ToolMode
    {
        public const String INK_MODE = "ink";
        public const String ERASER_MODE = "eraser";
        public const String NORMAL_MODE = "normal";
        public const String INSERT_MODE = "insert";
    }
}
