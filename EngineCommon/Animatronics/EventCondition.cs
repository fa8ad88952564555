/*
 * Checks one animator parameter against a stored value. Test reads the parameter by its id from
 * the animation, uses the stored value's type to pick the getter, and uses method to pick the
 * comparison. It returns false as soon as one comparison fails, and returns true otherwise.
 */
using System;

namespace EngineCommon.Animatronics
{
	[Serializable]
	public class EventCondition
	{
		/// <summary>
		/// Zero marks the condition as unset, and Test then returns false without reading the
		/// animation.
		/// </summary>
		public int				conditionerId	= 0;			// 条件动画状态参数Id
		public string			conditioner		= string.Empty;	// 条件动画状态参数名字
		public ParamValue		value			= null;			// 条件参数数值
		/// <summary>
		/// The default ExitTime matches no case inside Test, so a condition left with it passes
		/// whenever its id and name are set.
		/// </summary>
		public ConditionMethod	method			= ConditionMethod.ExitTime;	// 条件类型

        /// <summary>
        /// Int, Float and Bool values are compared against the live parameter. Any type or method
        /// that no case handles falls through to true.
        /// </summary>
        public bool Test(AnimationBase animation)
        {
            if (conditionerId == 0 || string.IsNullOrEmpty(conditioner))
                return false;

            // The stored value's type decides which animation getter is read. The parameter's own
            // type in the animator is never checked.
            switch (value.type)
            {
                case ParamType.Int:
                    int iv = animation.GetInteger(conditionerId);
                    switch (method)
                    {
                        case ConditionMethod.Equals:
                            if (iv != value.intValue)
                                return false;
                            break;
                        case ConditionMethod.NotEqual:
                            if (iv == value.intValue)
                                return false;
                            break;
                        // Greater and Less are strict comparisons. With a stored value of 3, a
                        // parameter of 5 passes Greater and a parameter of 3 fails it.
                        case ConditionMethod.Greater:
                            if (iv <= value.intValue)
                                return false;
                            break;
                        case ConditionMethod.Less:
                            if (iv >= value.intValue)
                                return false;
                            break;
                    }
                    break;
                case ParamType.Float:
                    float fv = animation.GetFloat(conditionerId);
                    switch (method)
                    {
                        case ConditionMethod.Equals:
                            if (fv != value.floatValue)
                                return false;
                            break;
                        case ConditionMethod.NotEqual:
                            if (fv == value.floatValue)
                                return false;
                            break;
                        case ConditionMethod.Greater:
                            if (fv <= value.floatValue)
                                return false;
                            break;
                        case ConditionMethod.Less:
                            if (fv >= value.floatValue)
                                return false;
                            break;
                    }
                    break;
                case ParamType.Bool:
                    bool bv = animation.GetBool(conditionerId);
                    switch (method)
                    {
                        // If needs the parameter to equal the stored bool, and IfNot needs it to
                        // differ. So If with a stored false passes while the parameter is false.
                        case ConditionMethod.If:
                            if (bv != value.boolValue)
                                return false;
                            break;
                        case ConditionMethod.IfNot:
                            if (bv == value.boolValue)
                                return false;
                            break;
                    }
                    break;
            }

            return true;
        }
    }
}
