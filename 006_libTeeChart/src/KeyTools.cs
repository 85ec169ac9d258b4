/*
 * Turns a Windows Forms Shortcut menu-shortcut value into its parts: which of Control, Shift and
 * Alt are held, and which base key is pressed. The single static method fills a KeyInfo struct
 * with neutral defaults. One switch case per supported Shortcut value then overwrites the flags
 * and key code, and the filled struct is returned by value. No state is kept between calls, so the
 * method can be called in any order and from any thread. Shortcut values without a case come back
 * unchanged from the defaults, with every flag false and KeyCode equal to Keys.None.
 */
using System.Windows.Forms;

namespace libTeeChart
{
    /// <summary>
    /// Static holder for the conversion and its result type; it has no fields of its own, so
    /// nothing here needs setup or disposal.
    /// </summary>
    public static class KeyTools
    {
        /// <summary>
        /// Decomposed shortcut made of three independent modifier flags plus one base key. Its
        /// field names match the Control, Shift, Alt and KeyCode properties of KeyEventArgs, so a
        /// caller can compare it with a key event field by field. Being a struct, each returned
        /// value is an independent copy.
        /// </summary>
        public struct KeyInfo
        {
            /// <summary>
            /// True when the Ctrl key is part of the shortcut; set by every Ctrl and CtrlShift
            /// case.
            /// </summary>
            public bool Control;
            /// <summary>
            /// True when Shift is part of the shortcut; set by the CtrlShift and Shift cases only.
            /// </summary>
            public bool Shift;
            /// <summary>
            /// True when Alt is part of the shortcut; the Alt cases set it alone, never together
            /// with Control or Shift.
            /// </summary>
            public bool Alt;
            /// <summary>
            /// Base key without any modifier bits, so the modifiers live only in the three flags;
            /// Keys.None marks a Shortcut value that had no case.
            /// </summary>
            public Keys KeyCode;
        }

        /// <summary>
        /// Maps one Shortcut value to a KeyInfo by an explicit case list rather than by bit
        /// arithmetic. For example, Shortcut.CtrlShiftF5 leaves Alt false, sets Control and Shift
        /// to true and sets KeyCode to Keys.F5, while Shortcut.Ins only sets KeyCode to
        /// Keys.Insert. The input is a value type, so there is no null case; any value with no
        /// case, including Shortcut.None, yields the all-default result.
        /// </summary>
        public static KeyInfo ShortCutToKeyInfo( Shortcut sc )
        {
            // Declared without an initializer: C# definite assignment forbids returning ki until
            // all four fields are written, which the next four lines do for every path.
            KeyInfo ki;
            // These defaults are the result for unmatched input, and they also clear the flags a
            // case does not touch, so each case only assigns what it turns on.
            ki.Alt = false;
            ki.Control = false;
            ki.Shift = false;
            ki.KeyCode = Keys.None;
            // No default branch: when no case matches, control falls out of the switch with the
            // defaults from above. Cases are grouped by modifier and sorted by enum name, so
            // letters, digits and function keys interleave within a group.
            switch (sc)
            {
                // Digit shortcuts map to the top-row number keys D0 to D9, not to the NumPad keys,
                // so a caller matching key events will not see numeric-keypad presses as these
                // shortcuts.
                case Shortcut.Alt0: ki.Alt = true; ki.KeyCode = Keys.D0; break;
                case Shortcut.Alt1: ki.Alt = true; ki.KeyCode = Keys.D1; break;
                case Shortcut.Alt2: ki.Alt = true; ki.KeyCode = Keys.D2; break;
                case Shortcut.Alt3: ki.Alt = true; ki.KeyCode = Keys.D3; break;
                case Shortcut.Alt4: ki.Alt = true; ki.KeyCode = Keys.D4; break;
                case Shortcut.Alt5: ki.Alt = true; ki.KeyCode = Keys.D5; break;
                case Shortcut.Alt6: ki.Alt = true; ki.KeyCode = Keys.D6; break;
                case Shortcut.Alt7: ki.Alt = true; ki.KeyCode = Keys.D7; break;
                case Shortcut.Alt8: ki.Alt = true; ki.KeyCode = Keys.D8; break;
                case Shortcut.Alt9: ki.Alt = true; ki.KeyCode = Keys.D9; break;
                // The Alt group also covers Backspace, reported as Keys.Back, and the four arrow
                // keys below.
                case Shortcut.AltBksp: ki.Alt = true; ki.KeyCode = Keys.Back; break;
                case Shortcut.AltDownArrow: ki.Alt = true; ki.KeyCode = Keys.Down; break;
                // Function keys appear in name order, so F10 to F12 follow F1 and come before F2;
                // the mapping itself stays one to one, F1 to Keys.F1 and so on.
                case Shortcut.AltF1: ki.Alt = true; ki.KeyCode = Keys.F1; break;
                case Shortcut.AltF10: ki.Alt = true; ki.KeyCode = Keys.F10; break;
                case Shortcut.AltF11: ki.Alt = true; ki.KeyCode = Keys.F11; break;
                case Shortcut.AltF12: ki.Alt = true; ki.KeyCode = Keys.F12; break;
                case Shortcut.AltF2: ki.Alt = true; ki.KeyCode = Keys.F2; break;
                case Shortcut.AltF3: ki.Alt = true; ki.KeyCode = Keys.F3; break;
                case Shortcut.AltF4: ki.Alt = true; ki.KeyCode = Keys.F4; break;
                case Shortcut.AltF5: ki.Alt = true; ki.KeyCode = Keys.F5; break;
                case Shortcut.AltF6: ki.Alt = true; ki.KeyCode = Keys.F6; break;
                case Shortcut.AltF7: ki.Alt = true; ki.KeyCode = Keys.F7; break;
                case Shortcut.AltF8: ki.Alt = true; ki.KeyCode = Keys.F8; break;
                case Shortcut.AltF9: ki.Alt = true; ki.KeyCode = Keys.F9; break;
                case Shortcut.AltLeftArrow: ki.Alt = true; ki.KeyCode = Keys.Left; break;
                case Shortcut.AltRightArrow: ki.Alt = true; ki.KeyCode = Keys.Right; break;
                case Shortcut.AltUpArrow: ki.Alt = true; ki.KeyCode = Keys.Up; break;
                // Ctrl-only group: digits, letters A to Z, F1 to F12, Delete and Insert, each
                // setting Control and the key, with Shift and Alt left false.
                case Shortcut.Ctrl0: ki.Control = true; ki.KeyCode = Keys.D0; break;
                case Shortcut.Ctrl1: ki.Control = true; ki.KeyCode = Keys.D1; break;
                case Shortcut.Ctrl2: ki.Control = true; ki.KeyCode = Keys.D2; break;
                case Shortcut.Ctrl3: ki.Control = true; ki.KeyCode = Keys.D3; break;
                case Shortcut.Ctrl4: ki.Control = true; ki.KeyCode = Keys.D4; break;
                case Shortcut.Ctrl5: ki.Control = true; ki.KeyCode = Keys.D5; break;
                case Shortcut.Ctrl6: ki.Control = true; ki.KeyCode = Keys.D6; break;
                case Shortcut.Ctrl7: ki.Control = true; ki.KeyCode = Keys.D7; break;
                case Shortcut.Ctrl8: ki.Control = true; ki.KeyCode = Keys.D8; break;
                case Shortcut.Ctrl9: ki.Control = true; ki.KeyCode = Keys.D9; break;
                // Letters map one to one onto Keys.A to Keys.Z; for example, CtrlA gives Control
                // true and KeyCode Keys.A.
                case Shortcut.CtrlA: ki.Control = true; ki.KeyCode = Keys.A; break;
                case Shortcut.CtrlB: ki.Control = true; ki.KeyCode = Keys.B; break;
                case Shortcut.CtrlC: ki.Control = true; ki.KeyCode = Keys.C; break;
                case Shortcut.CtrlD: ki.Control = true; ki.KeyCode = Keys.D; break;
                // CtrlDel and CtrlIns map to the full Keys.Delete and Keys.Insert names rather
                // than to the shortened names of the Shortcut enum.
                case Shortcut.CtrlDel: ki.Control = true; ki.KeyCode = Keys.Delete; break;
                case Shortcut.CtrlE: ki.Control = true; ki.KeyCode = Keys.E; break;
                case Shortcut.CtrlF: ki.Control = true; ki.KeyCode = Keys.F; break;
                case Shortcut.CtrlF1: ki.Control = true; ki.KeyCode = Keys.F1; break;
                case Shortcut.CtrlF10: ki.Control = true; ki.KeyCode = Keys.F10; break;
                case Shortcut.CtrlF11: ki.Control = true; ki.KeyCode = Keys.F11; break;
                case Shortcut.CtrlF12: ki.Control = true; ki.KeyCode = Keys.F12; break;
                case Shortcut.CtrlF2: ki.Control = true; ki.KeyCode = Keys.F2; break;
                case Shortcut.CtrlF3: ki.Control = true; ki.KeyCode = Keys.F3; break;
                case Shortcut.CtrlF4: ki.Control = true; ki.KeyCode = Keys.F4; break;
                case Shortcut.CtrlF5: ki.Control = true; ki.KeyCode = Keys.F5; break;
                case Shortcut.CtrlF6: ki.Control = true; ki.KeyCode = Keys.F6; break;
                case Shortcut.CtrlF7: ki.Control = true; ki.KeyCode = Keys.F7; break;
                case Shortcut.CtrlF8: ki.Control = true; ki.KeyCode = Keys.F8; break;
                case Shortcut.CtrlF9: ki.Control = true; ki.KeyCode = Keys.F9; break;
                case Shortcut.CtrlG: ki.Control = true; ki.KeyCode = Keys.G; break;
                case Shortcut.CtrlH: ki.Control = true; ki.KeyCode = Keys.H; break;
                case Shortcut.CtrlI: ki.Control = true; ki.KeyCode = Keys.I; break;
                case Shortcut.CtrlIns: ki.Control = true; ki.KeyCode = Keys.Insert; break;
                case Shortcut.CtrlJ: ki.Control = true; ki.KeyCode = Keys.J; break;
                case Shortcut.CtrlK: ki.Control = true; ki.KeyCode = Keys.K; break;
                case Shortcut.CtrlL: ki.Control = true; ki.KeyCode = Keys.L; break;
                case Shortcut.CtrlM: ki.Control = true; ki.KeyCode = Keys.M; break;
                case Shortcut.CtrlN: ki.Control = true; ki.KeyCode = Keys.N; break;
                case Shortcut.CtrlO: ki.Control = true; ki.KeyCode = Keys.O; break;
                case Shortcut.CtrlP: ki.Control = true; ki.KeyCode = Keys.P; break;
                case Shortcut.CtrlQ: ki.Control = true; ki.KeyCode = Keys.Q; break;
                case Shortcut.CtrlR: ki.Control = true; ki.KeyCode = Keys.R; break;
                case Shortcut.CtrlS: ki.Control = true; ki.KeyCode = Keys.S; break;
                // The Ctrl+Shift group sets both flags in every case; it covers digits, letters
                // and function keys but has no Delete or Insert entries.
                case Shortcut.CtrlShift0: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.D0; break;
                case Shortcut.CtrlShift1: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.D1; break;
                case Shortcut.CtrlShift2: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.D2; break;
                case Shortcut.CtrlShift3: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.D3; break;
                case Shortcut.CtrlShift4: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.D4; break;
                case Shortcut.CtrlShift5: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.D5; break;
                case Shortcut.CtrlShift6: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.D6; break;
                case Shortcut.CtrlShift7: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.D7; break;
                case Shortcut.CtrlShift8: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.D8; break;
                case Shortcut.CtrlShift9: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.D9; break;
                case Shortcut.CtrlShiftA: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.A; break;
                case Shortcut.CtrlShiftB: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.B; break;
                case Shortcut.CtrlShiftC: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.C; break;
                case Shortcut.CtrlShiftD: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.D; break;
                case Shortcut.CtrlShiftE: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.E; break;
                case Shortcut.CtrlShiftF: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.F; break;
                case Shortcut.CtrlShiftF1: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.F1; break;
                case Shortcut.CtrlShiftF10: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.F10; break;
                case Shortcut.CtrlShiftF11: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.F11; break;
                case Shortcut.CtrlShiftF12: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.F12; break;
                case Shortcut.CtrlShiftF2: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.F2; break;
                case Shortcut.CtrlShiftF3: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.F3; break;
                case Shortcut.CtrlShiftF4: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.F4; break;
                case Shortcut.CtrlShiftF5: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.F5; break;
                case Shortcut.CtrlShiftF6: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.F6; break;
                case Shortcut.CtrlShiftF7: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.F7; break;
                case Shortcut.CtrlShiftF8: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.F8; break;
                case Shortcut.CtrlShiftF9: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.F9; break;
                case Shortcut.CtrlShiftG: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.G; break;
                case Shortcut.CtrlShiftH: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.H; break;
                case Shortcut.CtrlShiftI: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.I; break;
                case Shortcut.CtrlShiftJ: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.J; break;
                case Shortcut.CtrlShiftK: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.K; break;
                case Shortcut.CtrlShiftL: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.L; break;
                case Shortcut.CtrlShiftM: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.M; break;
                case Shortcut.CtrlShiftN: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.N; break;
                case Shortcut.CtrlShiftO: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.O; break;
                case Shortcut.CtrlShiftP: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.P; break;
                case Shortcut.CtrlShiftQ: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.Q; break;
                case Shortcut.CtrlShiftR: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.R; break;
                case Shortcut.CtrlShiftS: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.S; break;
                case Shortcut.CtrlShiftT: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.T; break;
                case Shortcut.CtrlShiftU: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.U; break;
                case Shortcut.CtrlShiftV: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.V; break;
                case Shortcut.CtrlShiftW: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.W; break;
                case Shortcut.CtrlShiftX: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.X; break;
                case Shortcut.CtrlShiftY: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.Y; break;
                case Shortcut.CtrlShiftZ: ki.Control = true; ki.Shift = true; ki.KeyCode = Keys.Z; break;
                // The remaining Ctrl letters T to Z come after the CtrlShift block only because of
                // name sorting; they still set Control alone.
                case Shortcut.CtrlT: ki.Control = true; ki.KeyCode = Keys.T; break;
                case Shortcut.CtrlU: ki.Control = true; ki.KeyCode = Keys.U; break;
                case Shortcut.CtrlV: ki.Control = true; ki.KeyCode = Keys.V; break;
                case Shortcut.CtrlW: ki.Control = true; ki.KeyCode = Keys.W; break;
                case Shortcut.CtrlX: ki.Control = true; ki.KeyCode = Keys.X; break;
                case Shortcut.CtrlY: ki.Control = true; ki.KeyCode = Keys.Y; break;
                case Shortcut.CtrlZ: ki.Control = true; ki.KeyCode = Keys.Z; break;
                // Unmodified keys: only KeyCode is assigned, so all three flags keep their false
                // defaults.
                case Shortcut.Del: ki.KeyCode = Keys.Delete; break;
                case Shortcut.F1: ki.KeyCode = Keys.F1; break;
                case Shortcut.F10: ki.KeyCode = Keys.F10; break;
                case Shortcut.F11: ki.KeyCode = Keys.F11; break;
                case Shortcut.F12: ki.KeyCode = Keys.F12; break;
                case Shortcut.F2: ki.KeyCode = Keys.F2; break;
                case Shortcut.F3: ki.KeyCode = Keys.F3; break;
                case Shortcut.F4: ki.KeyCode = Keys.F4; break;
                case Shortcut.F5: ki.KeyCode = Keys.F5; break;
                case Shortcut.F6: ki.KeyCode = Keys.F6; break;
                case Shortcut.F7: ki.KeyCode = Keys.F7; break;
                case Shortcut.F8: ki.KeyCode = Keys.F8; break;
                case Shortcut.F9: ki.KeyCode = Keys.F9; break;
                case Shortcut.Ins: ki.KeyCode = Keys.Insert; break;
                // The Shift-only group is limited to Delete, Insert and F1 to F12; no letter or
                // digit has a Shift-only case here.
                case Shortcut.ShiftDel: ki.Shift = true; ki.KeyCode = Keys.Delete; break;
                case Shortcut.ShiftF1: ki.Shift = true; ki.KeyCode = Keys.F1; break;
                case Shortcut.ShiftF10: ki.Shift = true; ki.KeyCode = Keys.F10; break;
                case Shortcut.ShiftF11: ki.Shift = true; ki.KeyCode = Keys.F11; break;
                case Shortcut.ShiftF12: ki.Shift = true; ki.KeyCode = Keys.F12; break;
                case Shortcut.ShiftF2: ki.Shift = true; ki.KeyCode = Keys.F2; break;
                case Shortcut.ShiftF3: ki.Shift = true; ki.KeyCode = Keys.F3; break;
                case Shortcut.ShiftF4: ki.Shift = true; ki.KeyCode = Keys.F4; break;
                case Shortcut.ShiftF5: ki.Shift = true; ki.KeyCode = Keys.F5; break;
                case Shortcut.ShiftF6: ki.Shift = true; ki.KeyCode = Keys.F6; break;
                case Shortcut.ShiftF7: ki.Shift = true; ki.KeyCode = Keys.F7; break;
                case Shortcut.ShiftF8: ki.Shift = true; ki.KeyCode = Keys.F8; break;
                case Shortcut.ShiftF9: ki.Shift = true; ki.KeyCode = Keys.F9; break;
                case Shortcut.ShiftIns: ki.Shift = true; ki.KeyCode = Keys.Insert; break;
            }
            // Returned by value, so changing the caller's copy never affects later calls.
            return ki;
        }
    }
}
