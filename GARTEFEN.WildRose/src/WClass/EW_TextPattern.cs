/*
 * Names four value kinds: integer, double, text and date.
 */
using GARTEFEN.WildRose.WConst;
using GARTEFEN.WildRose.WEnum;
using System;

namespace GARTEFEN.WildRose.WClass
{
    public enum EW_TextPattern
    {
        Integer,
        Double,
        Text,
        Date,
    }
}
