#!/usr/bin/env python3
"""Lays out the runnable site in out/site/ (build/site.targets runs it after Build).

  bin/                    the build output, and one <class>.compiled per generated class of the
                          build (namespace ASP): Mono's BuildManager reads them because
                          PrecompiledApp.config is there; App_global.asax.compiled names ASP.global_asax
  PrecompiledApp.config,  from site/
  web.config
  App_Data/               from site/App_Data (files that the site wrote there are kept)
  *.aspx *.master ...     the markup of the pages that have no generated class in the build, from
                          site/, at their virtual path; CodeFile/Src are dropped (the class
                          is in bin), so Mono compiles only the markup at the first request
  <page>.aspx ...         a marker file at the path of each registered page (see below)
  ../nginx-case.conf      nginx rewrites that map any casing of a markup path to the file (Linux
                          file names are case-sensitive; the registrations are matched without case
                          through MONO_IOMAP=case, see start.sh)
Only files that changed are written, and files the layout no longer holds are removed, so a build
while the site runs restarts it only when bin/ or web.config really changed.
"""
import argparse
import os
import re
import sys

MARKUP = ('.aspx', '.master', '.ascx', '.ashx', '.asmx')
DIRECTIVE = re.compile(r'<%@\s*(Page|Master|Control|WebHandler|WebService)\b.*?%>', re.I | re.S)
CODE_ATTR = re.compile(r'\s+(CodeFile|CodeBehind|Src)\s*=\s*("[^"]*"|\'[^\']*\')', re.I)
REF_ATTR = re.compile(r'\b(MasterPageFile|Src|VirtualPath)\s*=\s*"([^"]+)"', re.I)


def warn(msg):
    print('build/layout.py : warning SITE001 : ' + msg)


def read_text(path):
    with open(path, 'rb') as f:
        data = f.read()
    return data.decode('utf-8-sig', errors='replace')


def registrations(compile_files):
    """(virtual path, class) for each generated class: namespace ASP, ctor setting AppRelativeVirtualPath."""
    regs, app = [], None
    for path in compile_files:
        if not path.lower().endswith('.cs') or not os.path.isfile(path):
            continue
        text = read_text(path)
        if not re.search(r'\bnamespace\s+ASP\b(?!\.)', text):
            continue
        classes = [(m.start(), m.group(1)) for m in re.finditer(r'\bclass\s+(\w+)', text)]
        for m in re.finditer(r'\bAppRelativeVirtualPath\s*=\s*"~(/[^"]+)"', text):
            before = [name for pos, name in classes if pos < m.start()]
            if before:
                regs.append((m.group(1), before[-1]))
        if re.search(r'\bclass\s+global_asax\b', text):
            app = 'global_asax'
    return regs, app


def compiled_xml(result_type, vpath, cls, assembly):
    # Mono reads resultType only as the first attribute.
    return ('<?xml version="1.0" encoding="utf-8"?>\n'
            '<preserve resultType="%d" virtualPath="%s" hash="0" filehash="0" flags="110000" '
            'assembly="%s" type="ASP.%s">\n    <filedeps>\n    </filedeps>\n</preserve>\n'
            % (result_type, vpath, assembly, cls))


def markup_files(root):
    """(virtual path, source file) of each markup file in site/."""
    found = []
    src = os.path.join(root, 'site')
    for dirpath, dirnames, filenames in os.walk(src):
        dirnames.sort()
        for name in sorted(filenames):
            if not name.lower().endswith(MARKUP):
                continue
            full = os.path.join(dirpath, name)
            rel = os.path.relpath(full, src).replace(os.sep, '/')
            rel = re.sub(r'\.\d+(\.\w+)$', r'\1', rel)  # A.2.aspx is a copy of A.aspx
            found.append(('/' + rel, full))
    return found


def sync(out, files):
    """Makes out/ hold exactly files {relative path: bytes, or ('link', target)}, writing only what
    changed (Mono restarts the site when bin/ or web.config change). App_Data keeps what the site wrote."""
    for rel, want in files.items():
        dest = os.path.join(out, rel)
        os.makedirs(os.path.dirname(dest), exist_ok=True)
        if isinstance(want, tuple):
            if os.path.islink(dest) and os.readlink(dest) == want[1]:
                continue
            if os.path.lexists(dest):
                os.remove(dest)
            os.symlink(want[1], dest)
            continue
        if os.path.isfile(dest) and not os.path.islink(dest):
            with open(dest, 'rb') as f:
                if f.read() == want:
                    continue
        if os.path.lexists(dest):
            os.remove(dest)
        with open(dest, 'wb') as f:
            f.write(want)
    for dirpath, dirnames, filenames in os.walk(out, topdown=False):
        rel_dir = os.path.relpath(dirpath, out)
        if rel_dir.split(os.sep)[0] == 'App_Data':
            continue
        for name in filenames + [d for d in dirnames if os.path.islink(os.path.join(dirpath, d))]:
            rel = os.path.normpath(os.path.join(rel_dir, name))
            if rel not in files:
                os.remove(os.path.join(dirpath, name))
        if dirpath != out and not os.listdir(dirpath):
            os.rmdir(dirpath)


def read_bytes(path):
    with open(path, 'rb') as f:
        return f.read()


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument('--root', required=True)
    ap.add_argument('--out', required=True)
    ap.add_argument('--bin', required=True)
    ap.add_argument('--compile', required=True, help='file listing the Compile items, one a line')
    ap.add_argument('--assembly', required=True)
    ap.add_argument('--markup', default='', help="the copies laid out where several stand at one path (';'-separated)")
    a = ap.parse_args()
    root, out, bin_src = os.path.abspath(a.root), os.path.abspath(a.out), os.path.abspath(a.bin)
    site_src = os.path.join(root, 'site')
    files = {}  # what out/site/ will hold

    for dirpath, _, filenames in os.walk(bin_src):
        for name in filenames:
            if not name.endswith('.compiled'):
                full = os.path.join(dirpath, name)
                files[os.path.join('bin', os.path.relpath(full, bin_src))] = read_bytes(full)
    for dirpath, _, filenames in os.walk(site_src):
        for name in filenames:
            full = os.path.join(dirpath, name)
            if not name.endswith(('.in', '.cs')) and not name.lower().endswith(MARKUP):  # the nginx template, the pages' code and markup (below)
                files[os.path.relpath(full, site_src)] = read_bytes(full)
    os.makedirs(os.path.join(out, 'App_Data'), exist_ok=True)

    with open(a.compile, encoding='utf-8') as f:
        compile_files = [l.strip() for l in f if l.strip()]
    regs, app = registrations(compile_files)
    registered = {}
    for vpath, cls in regs:
        key = vpath.lower()
        if key in registered:
            warn('%s is served by ASP.%s and ASP.%s: registering the first' % (vpath, registered[key][1], cls))
            continue
        registered[key] = (vpath, cls)
        rtype = 2 if key.endswith(('.ashx', '.asmx')) else 3
        files[os.path.join('bin', cls + '.compiled')] = compiled_xml(rtype, vpath, cls, a.assembly).encode()
        # A marker file at the page's path, as a precompiled site has: at start Mono's BuildManager
        # (FixVirtualPaths) strips the first folder from every registration when it finds some file at a
        # registration's path less its first folder (/Default.aspx for /helpdesk/Default.aspx) and none
        # at the full path.
        files[vpath.lstrip('/')] = b'This is a marker file generated by the precompilation tool, and should not be deleted!'
    if app:
        files[os.path.join('bin', 'App_global.asax.compiled')] = \
            compiled_xml(8, '/global.asax', app, a.assembly).encode()

    # One casing per folder: the one the registrations use, else the first met.
    folders = {}
    for vpath, _ in registered.values():
        parts = vpath.split('/')[1:-1]
        for i in range(len(parts)):
            folders.setdefault('/'.join(parts[:i + 1]).lower(), parts[i])

    def canonical(vpath):
        parts, done = vpath.split('/')[1:], []
        for i, p in enumerate(parts[:-1]):
            done.append(folders.setdefault('/'.join(parts[:i + 1]).lower(), p))
        return '/' + '/'.join(done + parts[-1:])

    markup = set(os.path.abspath(f) for f in a.markup.split(';') if f)
    chosen = {}
    for vpath, src in markup_files(root):
        vpath = canonical(vpath)
        key = vpath.lower()
        if key in registered:
            continue  # the generated class serves it: markup too would clash with it
        if key in chosen:
            keep = max(chosen[key][1], src, key=lambda f: (f in markup, os.path.getsize(f)))  # the one named, else the fullest
            warn('%s stands in %s and %s: laying out %s' % (vpath, chosen[key][1], src, keep))
            src = keep
            vpath = chosen[key][0]
        chosen[key] = (vpath, src)

    laid = {}
    for key, (vpath, src) in sorted(chosen.items()):
        data = read_bytes(src)
        bom = data.startswith(b'\xef\xbb\xbf')
        text = data.decode('utf-8-sig', errors='surrogateescape')
        text = DIRECTIVE.sub(lambda m: CODE_ATTR.sub('', m.group(0)), text, count=1)
        files[vpath.lstrip('/')] = (b'\xef\xbb\xbf' if bom else b'') + text.encode('utf-8', errors='surrogateescape')
        laid[key] = vpath

    # References from the markup (master pages, controls) in another casing than the file: a link.
    for key, vpath in sorted(laid.items()):
        text = files[vpath.lstrip('/')].decode('utf-8', errors='replace')
        for m in REF_ATTR.finditer(text):
            ref = m.group(2)
            if ref.startswith('~/'):
                ref = ref[1:]
            elif not ref.startswith('/'):
                ref = os.path.normpath(os.path.join(os.path.dirname(vpath), ref))
            target = laid.get(ref.lower())
            if target and target != ref and ref.lstrip('/') not in files:
                files[ref.lstrip('/')] = ('link', os.path.relpath(target, os.path.dirname(ref)))

    sync(out, files)
    with open(os.path.join(os.path.dirname(out), 'nginx-case.conf'), 'w', encoding='utf-8') as f:
        for vpath in sorted(laid.values()):
            f.write('rewrite "(?i)^%s$" "%s" break;\n' % (re.escape(vpath), vpath))

    print('site laid out in %s: %d registrations%s, %d markup files'
          % (out, len(registered), ' + global.asax' if app else '', len(laid)))


if __name__ == '__main__':
    sys.exit(main())
