/*
 * Input categories that a text box can be limited to.
 */
namespace SolveTra
{
    /// <summary>
    /// TextBox允许输入的类型，String时不过滤输入
    /// </summary>
    public enum InputTypes
    {
        String,
        UInt,
        Int,
        Number
    }
}
