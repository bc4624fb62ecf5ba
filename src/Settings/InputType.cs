/*
 * Lists the input kinds, ending with a None option.
 */
using UnityEngine;

namespace Settings
{
    public enum InputType
    {
        Controller,
        Keyboard,
        Mouse,

        None,
    }
}
