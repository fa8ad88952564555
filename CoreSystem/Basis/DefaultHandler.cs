namespace CoreSystem.Basis
{
    /// <summary>
    /// 默认无参无返回值的事件委托
    /// </summary>
    public delegate void DefaultEventHandler();

    /// <summary>
    /// 默认无参无返回值的委托
    /// </summary>
    public delegate void DefaultHandler();

    /// <summary>
    /// 一个参数无返回值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="param"></param>
    public delegate void Param1Handler<T>(T param);
    /// <summary>
    /// Two-argument form; ISDKProxy.Pay reports its result through Param2Handler&lt;int,
    /// string&gt;.
    /// </summary>
    public delegate void Param2Handler<T1, T2>(T1 param1, T2 param2);
    public delegate void Param3Handler<T1, T2, T3>(T1 param1, T2 param2, T3 param3);

    /// <summary>
    /// 无参有返回值
    /// </summary>
    /// <typeparam name="TReturn"></typeparam>
    /// <returns></returns>
    public delegate TReturn ReturnHandler<TReturn>();

    /// <summary>
    /// 一个参数一个返回值
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="TReturn"></typeparam>
    /// <param name="param"></param>
    /// <returns></returns>
    public delegate TReturn Param1ReturnHandler<T, TReturn>(T param);
    /// <summary>
    /// Return-value delegates mirror the ParamN handlers, with the return type always listed last.
    /// </summary>
    public delegate TReturn Param2ReturnHandler<T1, T2, TReturn>(T1 param1, T2 param2);
    public delegate TReturn Param3ReturnHandler<T1, T2, T3, TReturn>(T1 param1, T2 param2, T3 param3);
}
