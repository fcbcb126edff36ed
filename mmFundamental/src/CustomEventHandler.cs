/*
 * Callback signature that takes one CustomEventArgs and returns nothing.
 */
namespace mmFundamental
{
    public delegate void CustomEventHandler(CustomEventArgs e);   

}
