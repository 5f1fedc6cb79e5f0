namespace Backend.Tests.Support;

/// <summary>Ids of the processes below a process (from /proc): the tests stop a program with what it started.</summary>
public static class ProcessTree
{
    /// <summary>
    /// Breadth-first from pid, so children come before grandchildren; pid itself is not in the
    /// list.
    /// </summary>
    public static List<int> Descendants(int pid)
    {
        var parents = new Dictionary<int, int>();
        foreach (string dir in Directory.GetDirectories("/proc"))
        {
            // Only numeric entries under /proc are processes.
            if (!int.TryParse(Path.GetFileName(dir), out int id)) continue;
            try
            {
                string stat = File.ReadAllText(Path.Combine(dir, "stat"));
                // The name in parentheses may hold spaces or ')', so fields are read after the
                // last ')': in "42 (a b) S 7 ..." the rest splits into "S", "7", giving parent 7.
                parents[id] = int.Parse(stat[(stat.LastIndexOf(')') + 2)..].Split(' ')[1]);
            }
            catch (IOException) { }
        }

        var result = new List<int>();
        var queue = new Queue<int>([pid]);
        while (queue.Count > 0)
        {
            int parent = queue.Dequeue();
            foreach (var (id, ppid) in parents.Where(e => e.Value == parent)) { result.Add(id); queue.Enqueue(id); }
        }

        return result;
    }
}
