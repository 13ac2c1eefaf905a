#!/usr/bin/env python3
"""Make the program's data files from Debian's bibledit-data sources.

Usage: make_data.py SOURCES_DIR OUT_DIR
  SOURCES_DIR holds oshb.xml.gz (Westminster Leningrad Codex, Open Scriptures
  Hebrew Bible) and kjv.xml (King James Version, OSIS).
Writes to OUT_DIR:
  torah.dat       the Torah's letters, one byte each (alef 0xE0 .. tav 0xFA,
                  final forms as plain letters), Genesis 1:1 to Deut 34:12.
  BibleVerse.mdb  SQLite database: VerseIndex (Torah verse -> letter offsets),
                  OldBibleVerse and NewBibleVerse (KJV text).
"""
import argparse, gzip, html, os, re, sqlite3

BOOKS = dict(b.split(' ', 1) for b in (
    'Gen Genesis|Exod Exodus|Lev Leviticus|Num Numbers|Deut Deuteronomy|'
    'Josh Joshua|Judg Judges|Ruth Ruth|1Sam 1 Samuel|2Sam 2 Samuel|'
    '1Kgs 1 Kings|2Kgs 2 Kings|1Chr 1 Chronicles|2Chr 2 Chronicles|Ezra Ezra|'
    'Neh Nehemiah|Esth Esther|Job Job|Ps Psalms|Prov Proverbs|'
    'Eccl Ecclesiastes|Song Song of Solomon|Isa Isaiah|Jer Jeremiah|'
    'Lam Lamentations|Ezek Ezekiel|Dan Daniel|Hos Hosea|Joel Joel|Amos Amos|'
    'Obad Obadiah|Jonah Jonah|Mic Micah|Nah Nahum|Hab Habakkuk|'
    'Zeph Zephaniah|Hag Haggai|Zech Zechariah|Mal Malachi|'
    'Matt Matthew|Mark Mark|Luke Luke|John John|Acts Acts|Rom Romans|'
    '1Cor 1 Corinthians|2Cor 2 Corinthians|Gal Galatians|Eph Ephesians|'
    'Phil Philippians|Col Colossians|1Thess 1 Thessalonians|'
    '2Thess 2 Thessalonians|1Tim 1 Timothy|2Tim 2 Timothy|Titus Titus|'
    'Phlm Philemon|Heb Hebrews|Jas James|1Pet 1 Peter|2Pet 2 Peter|'
    '1John 1 John|2John 2 John|3John 3 John|Jude Jude|Rev Revelation').split('|'))
OSIS = list(BOOKS)
FIELD = re.compile(r'<field name="(\w+)"(?:[^>]*/>|>([^<]*)</field>)')
NOT_LETTER = re.compile('[^\u05d0-\u05ea]')
FINALS = {0x5DA: 0x5DB, 0x5DD: 0x5DE, 0x5DF: 0x5E0, 0x5E3: 0x5E4, 0x5E5: 0x5E6}
# 'seg' rows in this OSHB are words written with large letters (e.g. Deut 6:4),
# part of the text; 'qere' rows are the read form beside the written (ketiv) one.
KEEP = {'word', 'ketiv', 'seg'}


def read_torah(path):
    """Return (letters as bytes, [[book, chapter, verse, low, high], ...])."""
    letters, verses, row = bytearray(), [], {}
    with gzip.open(path, 'rt', encoding='utf-8') as f:
        for line in f:
            m = FIELD.search(line)
            if m:
                row[m[1]] = m[2]
                continue
            if '</row>' not in line:
                continue
            book, r, row = int(row['bookId']), row, {}
            if book > 5:
                break
            if r['wordtype'] not in KEEP:
                continue
            word = NOT_LETTER.sub('', r['word']).translate(FINALS)
            key = [BOOKS[OSIS[book - 1]], int(r['chapter']), int(r['verse'])]
            if not verses or verses[-1][:3] != key:
                verses.append(key + [len(letters), None])
            letters += bytes(0xE0 + ord(c) - 0x5D0 for c in word)
            verses[-1][4] = len(letters) - 1
    return bytes(letters), verses


def read_kjv(path):
    """Return [(osis book, chapter, verse, text), ...] in file order."""
    with open(path, encoding='utf-8') as f:
        xml = f.read()
    out = []
    for m in re.finditer(r'<verse [^>]*sID="([^".]+)\.(\d+)\.(\d+)"[^>]*/>'
                         r'(.*?)<verse eID="\1\.\2\.\3"/>', xml, re.S):
        text = re.sub(r'<(note|title)\b.*?</\1>', '', m[4], flags=re.S)
        text = html.unescape(re.sub(r'<[^>]*>', '', text))
        out.append((m[1], int(m[2]), int(m[3]), ' '.join(text.split())))
    return out


def main():
    ap = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    ap.add_argument('sources_dir')
    ap.add_argument('out_dir')
    a = ap.parse_args()
    letters, index = read_torah(os.path.join(a.sources_dir, 'oshb.xml.gz'))
    kjv = read_kjv(os.path.join(a.sources_dir, 'kjv.xml'))
    unknown = {v[0] for v in kjv} - set(OSIS)
    if unknown:
        raise SystemExit('unknown KJV books: %s' % sorted(unknown))
    old = [(BOOKS[b], c, v, t) for b, c, v, t in kjv if OSIS.index(b) < 39]
    new = [(n, OSIS.index(b) - 38, BOOKS[b], c, v, t) for n, (b, c, v, t) in
           enumerate((x for x in kjv if OSIS.index(x[0]) >= 39), 1)]

    os.makedirs(a.out_dir, exist_ok=True)
    with open(os.path.join(a.out_dir, 'torah.dat'), 'wb') as f:
        f.write(letters)
    db_path = os.path.join(a.out_dir, 'BibleVerse.mdb')
    if os.path.exists(db_path):
        os.remove(db_path)
    db = sqlite3.connect(db_path)
    with db:
        db.executescript('''
            CREATE TABLE VerseIndex (Book TEXT, Chapter INTEGER, Verse INTEGER,
                lowOffset INTEGER, hiOffset INTEGER);
            CREATE TABLE OldBibleVerse (Book TEXT, Chapter INTEGER,
                VerseNo INTEGER, Verse TEXT);
            CREATE TABLE NewBibleVerse (Number INTEGER, BookSeqNo INTEGER,
                Book TEXT, Chapter INTEGER, VerseNo INTEGER, Verse TEXT);''')
        db.executemany('INSERT INTO VerseIndex VALUES (?,?,?,?,?)', index)
        db.executemany('INSERT INTO OldBibleVerse VALUES (?,?,?,?)', old)
        db.executemany('INSERT INTO NewBibleVerse VALUES (?,?,?,?,?,?)', new)
        db.executescript('''
            CREATE INDEX VerseIndexOffsets ON VerseIndex (lowOffset, hiOffset);
            CREATE INDEX OldBibleVerseRef ON OldBibleVerse (Chapter, VerseNo);
            CREATE INDEX NewBibleVerseNumber ON NewBibleVerse (Number);
            CREATE INDEX NewBibleVerseRef ON NewBibleVerse (Chapter, VerseNo);''')
    # No index leads with Book: "Select Distinct Book" then scans the table and lists
    # the books in Bible order.
    db.close()
    print('torah.dat: %d letters; VerseIndex: %d, OldBibleVerse: %d, '
          'NewBibleVerse: %d verses' % (len(letters), len(index), len(old), len(new)))


if __name__ == '__main__':
    main()
