/*
 * Builds a text report for an exception and then each inner exception in turn, giving type,
 * source, message and every stack frame with its file position. For an OleDb exception it also
 * lists each error the exception carries, and the whole report comes back as one string.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
namespace CashFlow.BusinessLogic {
    public class ExHelpers {
        static ExHelpers() {
        }

        public static string FormatExceptionString(Exception ex) {
            string retList="";
            string exType="";
            System.Exception currentEx=ex;
            System.Data.OleDb.OleDbException oleEx=null;
            int ErrID=0;

            StackTrace st=null;

            
            while (currentEx != null) {
                // Passing true asks for file names and line numbers, which come out empty or zero
                // when no symbol information is available.
                st=new StackTrace(currentEx, true);
                exType=currentEx.GetType().Name;
                retList+=string.Format("\nType: {0}\nSource: {1}\nMessage: {2}\nStackTrace:\n", currentEx.GetType().FullName, currentEx.Source, currentEx.Message);
                for (int i=0;i<st.FrameCount;i++) {
                    StackFrame sf=st.GetFrame(i);
                    retList+=string.Format("{0} {1} ({2},{3})\n", sf.GetMethod(),sf.GetFileName(),sf.GetFileLineNumber(),sf.GetFileColumnNumber());
                }
                // Matches the exact short type name, so a subclass of OleDbException gets no error
                // list.
                if (exType=="OleDbException") {
                    oleEx= (System.Data.OleDb.OleDbException)currentEx;
                    for (ErrID=0;ErrID<oleEx.Errors.Count ; ErrID++) {
                        // The header is written once, before the first entry, so an empty Errors
                        // collection adds nothing.
                        if (ErrID==0) retList+=string.Format("\nOleDb Errors (Count: {0})",oleEx.Errors.Count);
                        retList+=
                            "Index #" + ErrID +
                            "\nMessage: " + oleEx.Errors[ErrID].Message +
                            "\nNative: " + oleEx.Errors[ErrID].NativeError.ToString() +
                            "\nSource: " + oleEx.Errors[ErrID].Source +
                            "\nSQL: " + oleEx.Errors[ErrID].SQLState + "\n" ;
                           
                    }
                }
                retList+="\n";
                // The outermost exception is reported first, and the loop ends when no inner
                // exception remains.
                currentEx=currentEx.InnerException;
            }
            return retList;
        }
    }
}
