/*
 * Pairs each source with exactly one mirror and each mirror with exactly one source, using two
 * dictionaries, one per direction. Every mutating method updates both of them. Add refuses a pair
 * that reuses a key on either side. AddOrReplace first drops whatever pairs stand in the way and
 * then stores the new one. Removal by either side looks up the partner first and deletes both
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace GARTEFEN.WildRose.WClass;

/// <summary>
/// 1:1 양방향 맵. source ↔ mirror
/// </summary>
public sealed class WC_MirrorMap<TSource, TMirror>
{
    /// <summary>
    /// Forward direction; Count reads only this side and relies on the reverse dictionary holding
    /// the same pairs.
    /// </summary>
    private readonly Dictionary<TSource, TMirror> _sourceToMirror;
    private readonly Dictionary<TMirror, TSource> _mirrorToSource;

    /// <summary>
    /// Each side can take its own comparer, for example a case-insensitive one for string keys;
    /// null falls back to the type's default equality.
    /// </summary>
    public WC_MirrorMap(IEqualityComparer<TSource>? sourceComparer = null, IEqualityComparer<TMirror>? mirrorComparer = null)
    {
        _sourceToMirror = new Dictionary<TSource, TMirror>(sourceComparer ?? EqualityComparer<TSource>.Default);
        _mirrorToSource = new Dictionary<TMirror, TSource>(mirrorComparer ?? EqualityComparer<TMirror>.Default);
    }

    public int Count => _sourceToMirror.Count;

    /// <summary>
    /// 1:1 매칭 추가. 충돌 시 예외.
    /// </summary>
    public void Add(TSource source, TMirror mirror)
    {
        // Both checks run before anything is written, so a rejected pair leaves the map unchanged.
        if (_sourceToMirror.ContainsKey(source))
            throw new ArgumentException($"Duplicate source: {source}", nameof(source));
        if (_mirrorToSource.ContainsKey(mirror))
            throw new ArgumentException($"Duplicate mirror: {mirror}", nameof(mirror));

        _sourceToMirror[source] = mirror;
        _mirrorToSource[mirror] = source;
    }

    /// <summary>
    /// 기존 매칭을 덮어씀(정책상 기존 mirror/연결된 pair는 제거).
    /// </summary>
    public void AddOrReplace(TSource source, TMirror mirror)
    {
        // 정책 A: 해당 source의 기존 mirror 제거(역방향도 제거)
        if (_sourceToMirror.TryGetValue(source, out var oldMirror))
        {
            // If the mirror is the same, its reverse entry is kept; the assignment below
            // overwrites it anyway.
            if (!EqualityComparer<TMirror>.Default.Equals(oldMirror, mirror))
            {
                _mirrorToSource.Remove(oldMirror);
            }
        }

        // 새 mirror가 다른 source와 이미 매칭돼 있으면 제거(정책 B)
        if (_mirrorToSource.TryGetValue(mirror, out var oldSource))
        {
            // Example: with A↔1 and B↔2, AddOrReplace(A, 2) removes 1→A above and B→2 here, and
            // the assignments below leave only A↔2, so Count drops from 2 to 1.
            if (!EqualityComparer<TSource>.Default.Equals(oldSource, source))
            {
                _sourceToMirror.Remove(oldSource);
            }
        }

        // Indexer assignment overwrites instead of throwing, since any entries blocking this pair
        // were removed above.
        _sourceToMirror[source] = mirror;
        _mirrorToSource[mirror] = source;
    }

    public bool TryGetMirror(TSource source, [MaybeNullWhen(false)] out TMirror mirror)
        => _sourceToMirror.TryGetValue(source, out mirror);

    public bool TryGetSource(TMirror mirror, [MaybeNullWhen(false)] out TSource source)
        => _mirrorToSource.TryGetValue(mirror, out source);

    /// <summary>존재하지 않으면 KeyNotFoundException</summary>
    public TMirror GetMirror(TSource source) => _sourceToMirror[source];

    /// <summary>존재하지 않으면 KeyNotFoundException</summary>
    public TSource GetSource(TMirror mirror) => _mirrorToSource[mirror];

    /// <summary>
    /// 존재하지 않으면 defaultValue 리턴
    /// </summary>
    public TMirror? GetMirrorOrDefault(TSource source, TMirror? defaultValue = default)
        => _sourceToMirror.TryGetValue(source, out var mirror) ? mirror : defaultValue;

    /// <summary>
    /// 존재하지 않으면 defaultValue 리턴
    /// </summary>
    public TSource? GetSourceOrDefault(TMirror mirror, TSource? defaultValue = default)
        => _mirrorToSource.TryGetValue(mirror, out var source) ? source : defaultValue;

    public bool ContainsSource(TSource source) => _sourceToMirror.ContainsKey(source);
    public bool ContainsMirror(TMirror mirror) => _mirrorToSource.ContainsKey(mirror);

    /// <summary>
    /// 존재하지 않으면 무시
    /// </summary>
    public void RemoveBySource(TSource source)
    {
        // The mirror is read before removal because the reverse entry is keyed by it.
        if (_sourceToMirror.TryGetValue(source, out var mirror))
        {
            _sourceToMirror.Remove(source);
            _mirrorToSource.Remove(mirror);
        }
    }
    /// <summary>
    /// 존재하지 않으면 무시
    /// </summary>
    public void RemoveByMirror(TMirror mirror)
    {
        if (_mirrorToSource.TryGetValue(mirror, out var source))
        {
            _mirrorToSource.Remove(mirror);
            _sourceToMirror.Remove(source);
        }
    }

    public void Clear()
    {
        _sourceToMirror.Clear();
        _mirrorToSource.Clear();
    }
}
