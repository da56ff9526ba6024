/*
 * National.SetTexts calls ChangeLanguage on implementing objects so they re-translate themselves.
 */
namespace CommonUtils {
    public interface INational {
        void ChangeLanguage();
    }
}
