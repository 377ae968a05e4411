/// <summary>
/// A piece of work queued with GameManager.ScheduleTask and run on the main thread.
/// </summary>
public delegate void Task();
