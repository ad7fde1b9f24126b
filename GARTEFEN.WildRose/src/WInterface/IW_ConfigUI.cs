/*
 * Contract for settings screens: set up the controls, then copy the configuration into the UI and
 * back.
 */
namespace GARTEFEN.WildRose.WInterface
{
    public interface IW_ConfigUI
    {
        void InitializeUI();
        void Config2UI();
        void UI2Config();
    }
}
