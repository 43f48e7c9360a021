/*
 * Carries an operation outcome as a flag, a number, a status word, a message and a typed payload,
 * with factories that fill these consistently. Success results set BoolResult true, NumberResult 1
 * and StringResult "Success"; failures set false, 0 and "Failure".
 */
using System;

namespace Portal.Basic
{
	[Serializable]
	public  class ResultMessage<T>
	{
		private string stringResult;
		public string StringResult
		{
			get { return stringResult; }
			set { stringResult = value; }
		}

		/// <summary>
		/// Starts false, so a result built without a factory reads as failed until set.
		/// </summary>
		private bool boolResult = false;
		/// <summary>
		/// 反回结果布尔类型字符串
		/// </summary>
		public bool BoolResult
		{
			get { return boolResult; }
			set { boolResult = value; }
		}

		private int numberResult;
		/// <summary>
		/// 返回一个整数类型的结果.
		/// </summary>
		public int NumberResult
		{
			get { return numberResult; }
			set { numberResult = value; }
		}

		private string message;

		/// <summary>
		/// 返回一个信息类型的反馈信息
		/// </summary>
		public string Message
		{
			get { return message; }
			set { message = value; }
		}

		private T resultObject;
		public T ResultObject
		{
			get { return resultObject; }
			set { resultObject = value; }
		}

		/// <summary>
		/// Returns ResultMessage&lt;bool&gt; whatever T is, with ResultObject true;
		/// ExtendFunc.ToTrueResultMessage reaches it through ResultMessage&lt;bool&gt;.
		/// </summary>
		public static ResultMessage<bool> GetTrueResult(string message)
		{
			ResultMessage<bool> ret = new ResultMessage<bool>()
			{
				BoolResult = true,
				NumberResult = 1,
				Message = message,
				StringResult = "Success",
				ResultObject = true
			};
			return ret;
		}
		public static ResultMessage<bool> GetTrueResult()
		{
			return GetTrueResult("操作成功,请继续");
		}

		public static ResultMessage<bool> GetFalseResult()
		{
			return GetFalseResult("操作失败,请继续稍后再试");
		}

		/// <summary>
		/// 返回一个状态为False并且伴随指定信息的ResultMessage
		/// </summary>
		public static ResultMessage<bool> GetFalseResult(string message)
		{
			// Delegates to GetExceptionResult, so a false result and an exception result are built
			// identically.
			return GetExceptionResult(message);
		}

		/// <summary>
		/// 返回一个状态为Failure并且伴随指定信息的ResultMessage
		/// </summary>
		public static ResultMessage<bool> GetExceptionResult(string message)
		{
			ResultMessage<bool> ret = new ResultMessage<bool>() { BoolResult = false, NumberResult = 0, Message = message, StringResult = "Failure", ResultObject = false };
			return ret;
		}

		/// <summary>
		/// Unlike the bool factories, the typed ones keep the caller's object as ResultObject, so a
		/// failure result can still carry data.
		/// </summary>
		public static ResultMessage<T> GetTrueTResult(T obj)
		{
			ResultMessage<T> ret = new ResultMessage<T>() { BoolResult = true, NumberResult = 1, Message = "操作成功,请继续", StringResult = "Success", ResultObject = obj };
			return ret;
		}

		public static ResultMessage<T> GetTrueTResult(T obj,string message)
		{
			ResultMessage<T> ret = new ResultMessage<T>() { BoolResult = true, NumberResult = 1, Message = message, StringResult = "Success", ResultObject = obj };
			return ret;
		}

		public static ResultMessage<T> GetFalseTResult(T obj)
		{
			// Uses the default failure message and delegates to the two-argument overload.
			return GetFalseTResult(obj,"操作失败,请继续稍后再试");
		}

		public static ResultMessage<T> GetFalseTResult(T obj,string message)
		{
			ResultMessage<T> ret = new ResultMessage<T>() { BoolResult = false, NumberResult = 0, Message = message, StringResult = "Failure", ResultObject = obj };
			return ret;
		}
	}
}
