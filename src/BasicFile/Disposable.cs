/*
 * Provides a Dispose pattern whose public Dispose marks the object disposed once and suppresses
 * finalization; it releases nothing itself, leaving that to overrides of Dispose(bool).
 */
using System;

namespace BasicFile
{
      public class Disposable:IDisposable
      {
          private bool disposed = false;
      
          protected virtual void Dispose(bool disposing)
          {
              if(!this.disposed)//如果没有被释放
              {
      
                  this.disposed = true;
                  if (disposing)//要求执行Dispose方法
                  {
                      GC.SuppressFinalize(this);                  
                  }
              }
          }
      
          public void Dispose()
          {
              Dispose(true);
          }
      
      
      
      }

}
