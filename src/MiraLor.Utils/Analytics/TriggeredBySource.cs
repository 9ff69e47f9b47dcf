/*
 * Sources that can start a tracked flow, named in snake case. not_set is member zero, so
 * default(TriggeredBySource) is not_set.
 */
namespace MiraLor.Utils.Analytics;

public enum TriggeredBySource
{
    not_set,
    auto,
    expired_subscription,
    user,
    preview_template,
    banderol,
    viewmode_banderol,
    account,
    about,
    title_bar,
    file_menu,
    card_home_screen,
    card_side_panel,
    adbanner,
    ribbon,
    context_menu,
    abondoned_purchase_notification,
    preview_template_home,
    home,
    custom_promo_notification,
    custom_promo_sidebar,
    comparison_table_per_module,
    toast,
    promo_click
}
