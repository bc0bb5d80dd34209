/*
 * Contract for combo box items: a reader parameter string plus display text.
 */
namespace iDProxUSB.Configs
{
    interface IComboConfig
    {
        string ConfigValue { get; }

        string Text { get; }
    }
}
