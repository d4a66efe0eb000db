/*
 * Analytics contract: Init receives the game's app key and channel, then level start, failure and
 * completion are each reported by a level string, and named events are recorded with optional
 * attributes.
 */
using System.Collections.Generic;

/// <summary>
/// Interface for the Statistic，it's used to collect datum fro analyze.
/// </summary>
public interface IStat {

    /// <summary>
    /// Init the Tool
    /// </summary>
    /// <param name="appKey">The UniQuey Key for the game</param>
    /// <param name="channel">The programId</param>
    void Init(string appKey, string channel);

    /// <summary>
    /// Records the start of a level event with their unique ID.
    /// </summary>
    /// <param name="level"></param>
    void StartLevel(string level);

    /// <summary>
    /// Records the failure of a level.
    /// </summary>
    /// <param name="level"></param>
    void FailLevel(string level);

    /// <summary>
    /// Records the completion of a level.
    /// </summary>
    /// <param name="level"></param>
    void FinishLevel(string level);

    /// <summary>
    /// There are two overloads: a bare event id, or the id with string key–value attributes
    /// attached to that event.
    /// </summary>
    void Event(string eventId);
    void Event(string eventId, Dictionary<string, string> attributes);
}
